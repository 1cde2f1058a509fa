using System;

namespace Net
{
	/// <summary>
	/// Writes and reads the packet frame. Every packet, in both directions, is a 10-byte header and
	/// the protobuf body: body length (4 bytes), message id (2 bytes), serial id (4 bytes).
	/// The server numbers its packets with the serial id (see MiracleGlobal.Update); packets made by
	/// the client carry 0.
	/// </summary>
	public class MessageHelper
	{
		// All header fields are big-endian (network byte order).
		public const int HeaderSize = 10;

		/// <summary>
		/// The serial ids a server numbers its packets with run from MinSerId to MaxSerId and then
		/// start again at MinSerId; 0 means a packet without one.
		/// </summary>
		public const uint MinSerId = 1;
		public const uint MaxSerId = uint.MaxValue;

		private static MessageHelper instance;
		public static MessageHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new MessageHelper();
				}
				return instance;
			}
		}

		public byte[] MakePacket(ushort id, byte[] body)
		{
			return this.MakePacket(id, 0u, body);
		}

		public byte[] MakePacket(PacketOpt.PackageType type, byte[] body)
		{
			return this.MakePacket((ushort)type, 0u, body);
		}

		public byte[] MakePacket(ushort id, uint serId, byte[] body)
		{
			int length = body == null ? 0 : body.Length;
			byte[] packet = new byte[HeaderSize + length];
			packet[0] = (byte)(length >> 24);
			packet[1] = (byte)(length >> 16);
			packet[2] = (byte)(length >> 8);
			packet[3] = (byte)length;
			packet[4] = (byte)(id >> 8);
			packet[5] = (byte)id;
			packet[6] = (byte)(serId >> 24);
			packet[7] = (byte)(serId >> 16);
			packet[8] = (byte)(serId >> 8);
			packet[9] = (byte)serId;
			if (length > 0)
			{
				Buffer.BlockCopy(body, 0, packet, HeaderSize, length);
			}
			return packet;
		}

		/// <summary>
		/// Takes one whole packet from the count bytes at buffer[offset]. Returns the number of bytes
		/// it took, or 0 (and msg null) while those bytes do not yet hold a whole packet.
		/// </summary>
		public int TakePacket(byte[] buffer, int offset, int count, out NetMsg msg)
		{
			msg = null;
			if (count < HeaderSize)
			{
				return 0;
			}
			int length = (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
			if (count - HeaderSize < length)
			{
				return 0;
			}
			msg = new NetMsg();
			msg.evtId = (ushort)((buffer[offset + 4] << 8) | buffer[offset + 5]);
			msg.serId = ((uint)buffer[offset + 6] << 24) | ((uint)buffer[offset + 7] << 16) | ((uint)buffer[offset + 8] << 8) | buffer[offset + 9];
			msg.data = new byte[length];
			Buffer.BlockCopy(buffer, offset + HeaderSize, msg.data, 0, length);
			return HeaderSize + length;
		}

		/// <summary>
		/// Reads a packet made by MakePacket; null if it is not whole.
		/// </summary>
		public NetMsg ReadPacket(byte[] packet)
		{
			NetMsg msg;
			this.TakePacket(packet, 0, packet.Length, out msg);
			return msg;
		}
	}
}
