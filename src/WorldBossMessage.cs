/*
 * Builds the world boss status and bottom-prize packets, each by protobuf-serializing its argument
 * and wrapping the bytes with a Proto.CmdWorldBoss id.
 */
using Net;
using ProtoBuf;
using System.IO;
using UnityEngine;
using enum2int;

public class WorldBossMessage : Message<WorldBossMessage>
{

	public override byte[] GetData<CmdWorldBoss_StatusReq>(CmdWorldBoss_StatusReq req)
	{
		using (MemoryStream stream = new MemoryStream()) {
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket ((ushort)Proto.CmdWorldBoss.CmdWorldBoss_StatusReq, data);
			return packet;
		}
	}

}

public class WorldBossGetBottomPrizeMessage : Message<WorldBossGetBottomPrizeMessage>
{
	public override byte[] GetData<CmdWorldBossGetBottomPrizeReq>(CmdWorldBossGetBottomPrizeReq req)
	{
		using (MemoryStream stream = new MemoryStream()) {
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// Both classes here take their ids from the same enum, so renumbering that enum
			// changes both packets together.
			byte[] packet = MessageHelper.Instance.MakePacket ((ushort)Proto.CmdWorldBoss.CmdWorldBoss_GetBottomPrizeReq, data);
			return packet;
		}
	}
}
