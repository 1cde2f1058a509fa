/*
 * Serializes the request with protobuf-net into a MemoryStream, copies the bytes out as the body,
 * and returns the packet MessageHelper builds under CMD_LUOLAN_CITYWARINFO_REQ.
 */
using UnityEngine;
using Net;
using ProtoBuf;
using System.IO;

public class AllienceLuoLanCityWarInfoReq : Message<AllienceLuoLanCityWarInfoReq>
{
    public override byte[] GetData<CmdLuoLan_CityWarInfoReq>(CmdLuoLan_CityWarInfoReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_LUOLAN_CITYWARINFO_REQ, body);
            return packet;
        }
    }
}
