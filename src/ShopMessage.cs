/*
 * Turns shop and charge requests into packets. The five shop classes pass integer literals as
 * command ids (1501 to 1509, odd values only), while BuyRechargeReq takes its id from
 * Proto.CmdCharge. Every method follows the same order: serialize into a MemoryStream, copy the
 * bytes, then wrap them, since MakePacket is given a finished byte array and not the stream.
 */
using Net;
using ProtoBuf;
using System.IO;
using UnityEngine;
using enum2int;

public class ShopMessage : Message<ShopMessage>
{
	public override byte[] GetData<CmdShopBuyNormalItemReq>(CmdShopBuyNormalItemReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket(1503, data);
			return packet;
		}
	}
}

public class NormalRecordReq : Message<NormalRecordReq>
{
	public override byte[] GetData<CmdShop_NormalRecordReq>(CmdShop_NormalRecordReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket(1501, data);
			return packet;
		}
	}
}

public class BlackListReq: Message<BlackListReq>
{
	public override byte[] GetData<CmdShop_BlackListReq>(CmdShop_BlackListReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket(1505, data);
			return packet;
		}
	}
}

public class BlackBuyReq : Message<BlackBuyReq>
{
	public override byte[] GetData<CmdShop_BlackBuyReq>(CmdShop_BlackBuyReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket(1507, data);
			return packet;
		}
	}
}

public class BuyRechargeReq : Message<BuyRechargeReq> {
	/// <summary>
	/// Serializes a charge request, not a shop one. Its id is a CmdCharge member cast to ushort,
	/// which in an unchecked context keeps only the low 16 bits.
	/// </summary>
	public override byte[] GetData<CmdCharge_ChargeReq> (CmdCharge_ChargeReq req) {
		using (MemoryStream stream = new MemoryStream ()) {
			Serializer.Serialize (stream, req);
			byte[] data = stream.ToArray ();
			byte[] packet = MessageHelper.Instance.MakePacket ((ushort)Proto.CmdCharge.CmdCharge_ChargeReq, data);
			return packet;
		}
	}
}

public class BlackRefreshReq : Message<BlackRefreshReq>
{
	public override byte[] GetData<CmdShop_BlackRefreshReq>(CmdShop_BlackRefreshReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket(1509, data);
			// A request with every field left at its default can serialize to zero bytes, in which
			// case MakePacket receives an empty array, not null.
			return packet;
		}
	}
}
