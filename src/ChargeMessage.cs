/*
 * Builds outgoing packets for two charge requests. Each GetData serializes its argument with
 * protobuf-net into a MemoryStream, copies the bytes out, and passes them with a Proto.CmdCharge
 * id to MessageHelper.Instance.MakePacket.
 */
using UnityEngine;
using enum2int;
using System.IO;
using Net;
using ProtoBuf;

public class ChargeBuyCardReq : Message<ChargeBuyCardReq>
{
	/// <summary>
	/// The name in angle brackets declares this method's own type parameter, so the caller's
	/// argument type is what protobuf-net serializes.
	/// </summary>
	public override byte[] GetData<CmdCharge_BuyCardReq>(CmdCharge_BuyCardReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdCharge.CmdCharge_BuyCardReq, data);
			return packet;
		}
	}
}

public class ChargeTakeCardAwardReq : Message<ChargeTakeCardAwardReq>
{
	public override byte[] GetData<CmdCharge_TakeCardAwardReq>(CmdCharge_TakeCardAwardReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdCharge.CmdCharge_TakeCardAwardReq, data);
			return packet;
		}
	}
}
