using System;
using System.Net.Sockets;

namespace Net
{
	/// <summary>
	/// The receive side of one link: gathers the bytes of a stream socket and cuts them into whole
	/// packets with MessageHelper.TakePacket, however the reads split or join them.
	/// </summary>
	public class PacketReader
	{
		private byte[] buffer = new byte[8192];
		private int count;

		/// <summary>
		/// Reads once from the socket (blocking) and hands each packet now whole to onPacket.
		/// Returns false when the peer has closed the link.
		/// </summary>
		public bool Receive(Socket socket, Action<NetMsg> onPacket)
		{
			if (this.buffer.Length - this.count < 4096)
			{
				Array.Resize(ref this.buffer, this.buffer.Length * 2);
			}
			int read = socket.Receive(this.buffer, this.count, this.buffer.Length - this.count, SocketFlags.None);
			if (read <= 0)
			{
				return false;
			}
			this.count += read;

			int start = 0;
			NetMsg msg;
			int used;
			while ((used = MessageHelper.Instance.TakePacket(this.buffer, start, this.count - start, out msg)) > 0)
			{
				start += used;
				onPacket(msg);
			}
			if (start > 0)
			{
				Buffer.BlockCopy(this.buffer, start, this.buffer, 0, this.count - start);
				this.count -= start;
			}
			return true;
		}
	}
}
