/*
 * Drives PacketReader over a real loopback TCP connection to check how it splits the stream into
 * packets made by MessageHelper. In the first test, one packet sent in three pieces must come out
 * as a single message, and only after its last piece. In the second, two packets sent in one write
 * must come out as two messages in order. SendAndWait blocks until the sent bytes are readable, so
 * each Receive call sees exactly one send's bytes.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Net;
using Xunit;

namespace Program.Tests
{
	public class FramingTests
	{
		// A connected pair of loopback sockets: what is sent on one is read by the other.
		private static void Connect(out Socket sender, out Socket receiver)
		{
			// Port 0 lets the system pick a free port. The listener is stopped after its one
			// accept because the socket pair is already connected.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			// Turns off send coalescing, so each small piece leaves at once instead of being
			// merged with the next one.
			sender.NoDelay = true;
			sender.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
			receiver = listener.AcceptSocket();
			listener.Stop();
		}

		// Sends bytes and waits until all of them can be read at once on the other side.
		private static void SendAndWait(Socket sender, Socket receiver, byte[] bytes, int offset, int count)
		{
			// Bytes still unread from earlier sends are counted first, so the loop waits only for
			// this send's bytes.
			int before = receiver.Available;
			sender.Send(bytes, offset, count, SocketFlags.None);
			while (receiver.Available < before + count)
			{
				Thread.Sleep(1);
			}
		}

		[Fact]
		public void PacketArrivingInPiecesIsReadBackWhole()
		{
			Socket sender, receiver;
			Connect(out sender, out receiver);
			byte[] body = new byte[300];
			for (int i = 0; i < body.Length; i++)
			{
				body[i] = (byte)i;
			}
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Net.ProtoDef.EnterGameRes, 7u, body);
			PacketReader reader = new PacketReader();
			List<NetMsg> got = new List<NetMsg>();

			// Three reads: part of the header, the rest of the header with part of the body, the rest.
			int[] cuts = { 0, 3, 40, packet.Length };
			for (int i = 0; i + 1 < cuts.Length; i++)
			{
				// The first two pieces must not produce a message, since the packet is still
				// incomplete.
				Assert.Empty(got);
				SendAndWait(sender, receiver, packet, cuts[i], cuts[i + 1] - cuts[i]);
				// Receive reports true while the connection is open, even when no whole packet is
				// ready yet.
				Assert.True(reader.Receive(receiver, got.Add));
			}

			NetMsg msg = Assert.Single(got);
			Assert.Equal((ushort)110, msg.evtId);
			Assert.Equal(7u, msg.serId);
			Assert.Equal(body, msg.data);
			sender.Close();
			receiver.Close();
		}

		[Fact]
		public void TwoPacketsInOneReadAreBothReadBack()
		{
			Socket sender, receiver;
			Connect(out sender, out receiver);
			byte[] first = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ROLE_LIST, new byte[] { 1, 2, 3 });
			byte[] second = MessageHelper.Instance.MakePacket(609, new byte[0]);
			byte[] both = new byte[first.Length + second.Length];
			first.CopyTo(both, 0);
			second.CopyTo(both, first.Length);
			PacketReader reader = new PacketReader();
			List<NetMsg> got = new List<NetMsg>();

			SendAndWait(sender, receiver, both, 0, both.Length);
			Assert.True(reader.Receive(receiver, got.Add));

			Assert.Equal(2, got.Count);
			Assert.Equal((ushort)103, got[0].evtId);
			Assert.Equal(new byte[] { 1, 2, 3 }, got[0].data);
			// The overload without a serial id writes 0.
			Assert.Equal(0u, got[0].serId);
			Assert.Equal((ushort)609, got[1].evtId);
			Assert.Empty(got[1].data);
			sender.Close();
			// Once the sender has closed and everything is read, Receive reports false.
			Assert.False(reader.Receive(receiver, got.Add));
			receiver.Close();
		}
	}
}
