using Net;
using Proto;
using ProtoBuf;

//宝石孔开启规则
public class MiracleOpenGemRuleInfo
{
}
