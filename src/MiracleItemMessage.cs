/// <summary>
/// Builds an equipment enhancement request for a body position and level, turns it into bytes
/// through its Message wrapper, and sends it with NetClient.
/// </summary>
public class MiracleItemMessage : Singleton<MiracleItemMessage>
{
    
    // Methods
    public void SendCmdItemEquipEnchanceReq(uint bodyPos, uint lvl)
    {
        byte[] buffer = null;
        Proto.CmdItemEquipEnchanceReq req;
        req = new Proto.CmdItemEquipEnchanceReq();
        req.bodyPos = bodyPos;
        req.lvl = lvl;
        buffer = Message<ItemEquipEnchanceReq>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(buffer, true);
    }
}
