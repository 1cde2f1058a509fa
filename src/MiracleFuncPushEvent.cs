/*
 * Declares three empty event types that carry no data beyond their types.
 */
using Net;
using Proto;
using ProtoBuf;
using ProtoBuf.Meta;

public class MiracleFunctionPushEvt
{
}

public class MiracleAimGuideEvt
{

}

public class MiracleAimGuideLevelUpEvt
{

}
