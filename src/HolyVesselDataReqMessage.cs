/*
 * Serializes a request with protobuf into a byte array, then has MessageHelper wrap those bytes in
 * a packet under the holy-vessel data-request command id.
 */
using System.IO;
using Net;

public class HolyVesselDataReqMessage : Message<HolyVesselDataReqMessage> {
	
	public override byte[] GetData<T>(T req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			ProtoBuf.Serializer.Serialize(stream, req);
			byte[] bytes = stream.ToArray();
			byte[] buf = MessageHelper.Instance.MakePacket ((ushort)Proto.CmdHolyVessel.CmdHolyVessel_DataReq, bytes);
			return buf;
		}
	}
}
