/*
 * Declares an empty event type; it carries no message data.
 */
using Proto;

public class MiracleCmdMatchInstanceJoinMatchResEvt
{
}
