/*
 * Declares two empty event types that carry no data at all.
 */
using Proto;

public class MiacleCmdAttrChangeOccupationNtfEvt
{
}
public class MiacleCmdAttrOccupationUpgradeResEvt
{
}
