using Net;
using Proto;
using UnityEngine;

/// <summary>
/// 神魔本（龙之争霸副本）：the requests of the instance and what its notices leave for the panels
/// (the hero's kill streak and the guild's rendezvous point on the mini map).
/// </summary>
public class MiracleDragonHegemonyInstanceMessage : Singleton<MiracleDragonHegemonyInstanceMessage>
{
	/// <summary>
	/// 连杀数
	/// </summary>
	public int comKillCount;
	/// <summary>
	/// 是否有集合点
	/// </summary>
	public bool isMassPoint;
	/// <summary>
	/// 集合点（小地图上的位置）
	/// </summary>
	public Vector3 massPoint;

	/// <summary>
	/// 进入副本
	/// </summary>
	public void SendCmdDragonFightInsEnterInsReq(int infoId)
	{
		CmdDragonFightInsEnterInsReq req = new CmdDragonFightInsEnterInsReq();
		req.infoId = (uint)infoId;
		NetClient.Instance.SendData(Message<DragonFightInsEnterInsReq>.Instance.GetData<CmdDragonFightInsEnterInsReq>(req));
	}

	/// <summary>
	/// 排行榜
	/// </summary>
	public void SendCmdDragonFightInsGetRankReq()
	{
		CmdDragonFightInsGetRankReq req = new CmdDragonFightInsGetRankReq();
		NetClient.Instance.SendData(Message<DragonFightInsGetRankReq>.Instance.GetData<CmdDragonFightInsGetRankReq>(req));
	}

	/// <summary>
	/// 自己的排名
	/// </summary>
	public void SendCmdDragonFightInsGetMyRankReq()
	{
		CmdDragonFightInsGetMyRankReq req = new CmdDragonFightInsGetMyRankReq();
		NetClient.Instance.SendData(Message<DragonFightInsGetMyRankReq>.Instance.GetData<CmdDragonFightInsGetMyRankReq>(req));
	}

	/// <summary>
	/// 设置集合点；坐标以百分之一为单位发送，集合点通知再除以100读回
	/// </summary>
	public void SendCmdDragonFightInsSetRendezvousReq(Vector3 pos)
	{
		CmdDragonFightInsSetRendezvousReq req = new CmdDragonFightInsSetRendezvousReq();
		req.posx = (int)(pos.x * 100f);
		req.posy = (int)(pos.y * 100f);
		NetClient.Instance.SendData(Message<DragonFightInsSetRendezvousReq>.Instance.GetData<CmdDragonFightInsSetRendezvousReq>(req));
	}
}
