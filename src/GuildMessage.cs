/*
 * Packs three requests into packets: one map request tagged with an id from Proto.CmdMap, and two
 * shop requests tagged with integer literals instead of enum members. No state is kept between
 * calls, and each GetData owns a fresh MemoryStream that is disposed before it returns.
 */
using Net;
using ProtoBuf;
using System.IO;
using UnityEngine;
using enum2int;

public class MapLiteMapDataReq : Message<MapLiteMapDataReq>
{
	public override byte[] GetData<CmdMap_LiteMapDataReq>(CmdMap_LiteMapDataReq req)
	{
		using (MemoryStream stream = new MemoryStream()) {
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket ((ushort)Proto.CmdMap.CmdMap_LiteMapDataReq, data);
			return packet;
		}
	}
}

public class GuildRecordReq : Message<GuildRecordReq>
{
	public override byte[] GetData<CmdShop_GuildRecordReq>(CmdShop_GuildRecordReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// The id is the literal 1510 rather than an enum member, so renumbering the Proto
			// enums leaves this value unchanged.
			byte[] packet = MessageHelper.Instance.MakePacket(1510, data);
			return packet;
		}
	}
}

public class GuildBuyReq: Message<GuildBuyReq>
{
	public override byte[] GetData<CmdShop_GuildBuyReq>(CmdShop_GuildBuyReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket(1512, data);
			return packet;
		}
	}
}
