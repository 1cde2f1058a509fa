using UnityEngine;
using Proto;

public class MiracleCrossServerManager : Singleton<MiracleCrossServerManager>
{
    private string OriginalServerIp = string.Empty;
    private uint OriginalServerPort;

    private string CrossServerIp = string.Empty;
    private uint CrossServerPort;

    //切换到跨服段位赛
    public void ReceiveCmdChaosClientAddrNtf(CmdChaosClientAddrNtf res)
    {
        // The current address is saved before switching so the return notice can restore it. A
        // second switch notice keeps the address saved by the first.
        if (string.IsNullOrEmpty(CrossServerIp))
        {
            OriginalServerIp = Net.NetClient.Instance.ip;
            OriginalServerPort = (uint)Net.NetClient.Instance.port;
        }

        // The host arrives as UTF-8 bytes.
        CrossServerIp = System.Text.Encoding.UTF8.GetString(res.host);
        CrossServerPort = res.port;

        Net.NetClient.Instance.ip = this.CrossServerIp;
        Net.NetClient.Instance.port = (int)this.CrossServerPort;

        MiracleGlobal.Instance.openBack = true;
    }

    //回到原服
    public void ReceiveCmdChaosClientReturnGSNtf(CmdChaosClientReturnGSNtf res)
    {
        // Restores the address saved before the first switch notice.
        Net.NetClient.Instance.ip = OriginalServerIp;
        Net.NetClient.Instance.port = (int)OriginalServerPort;
        CrossServerIp = string.Empty;

        MiracleGlobal.Instance.openBack = true;
    }
}
