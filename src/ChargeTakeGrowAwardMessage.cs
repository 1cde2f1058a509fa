/*
 * Builds the grow-award request packet. It serializes the request with protobuf, then wraps the
 * bytes with the CmdCharge_TakeGrowAwardReq command id through MessageHelper.MakePacket.
 */
using System.IO;
using Net;
using ProtoBuf;

public class ChargeTakeGrowAwardMessage : Message<ChargeTakeGrowAwardMessage>
{
	public override byte[] GetData<CmdChargeTakeGrowAwardReq>(CmdChargeTakeGrowAwardReq req)
	{
		byte[] result;
		using (MemoryStream memoryStream = new MemoryStream())
		{
			Serializer.Serialize<CmdChargeTakeGrowAwardReq>(memoryStream, req);
			byte[] buffer = memoryStream.ToArray();
			byte[] result2 = MessageHelper.Instance.MakePacket((ushort)Proto.CmdCharge.CmdCharge_TakeGrowAwardReq, buffer);
			result = result2;
		}
		return result;
	}
}
