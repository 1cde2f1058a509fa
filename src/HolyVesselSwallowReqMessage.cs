/*
 * Serializes a request with protobuf into a byte array, then has MessageHelper wrap those bytes in
 * a packet under the holy-vessel swallow-request command id.
 */
using System.IO;
using Net;

public class HolyVesselSwallowReqMessage : Message<HolyVesselSwallowReqMessage> {
	public override byte[] GetData<T>(T req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			ProtoBuf.Serializer.Serialize(stream, req);
			byte[] bytes = stream.ToArray();
			byte[] buf = MessageHelper.Instance.MakePacket ((ushort)Proto.CmdHolyVessel.CmdHolyVessel_SwallowReq, bytes);
			return buf;
		}
	}
}
