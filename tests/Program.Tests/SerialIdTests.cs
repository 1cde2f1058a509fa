/*
 * Feeds the network client four packets whose serial ids skip 3, then runs one frame of the global
 * update. It expects the two packets before the gap to reach their handler in order and the gap to
 * close the link. The client, dispatcher and handler list are shared singletons, so everything
 * this test registers or queues is undone at the end.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Net;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
	public class SerialIdTests
	{
		[Fact]
		public void GapInSerialIdsClosesTheLink()
		{
			// Port 0 lets the system pick a free port; stopping the listener after the one accept
			// leaves the accepted socket open.
			TcpListener server = new TcpListener(IPAddress.Loopback, 0);
			server.Start();
			NetClient.Instance.Connect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port, null);
			Socket link = server.AcceptSocket();
			server.Stop();
			while (!NetClient.Instance.IsConnected)
			{
				Thread.Sleep(1);
			}
			List<uint> handled = new List<uint>();
			System.Action<NetMsg> listener = (msg) => handled.Add(msg.serId);
			EventDispatcher.Instance.AddEventListener(609, listener);
			foreach (uint serId in new uint[] { 1, 2, 4, 5 })
			{
				link.Send(MessageHelper.Instance.MakePacket(609, serId, new byte[0]));
			}
			// All four must be queued before the update runs, or it could see fewer.
			while (EventDispatcher.Instance.queue.Count < 4)
			{
				Thread.Sleep(1);
			}
			// Update alone, without Start, which would hang the game's own handlers on the dispatcher.
			GameObject go = new GameObject("Global");
			MiracleGlobal global = go.AddComponent<MiracleGlobal>();
			typeof(MiracleGlobal).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(global, null);

			Assert.Equal(new uint[] { 1, 2 }, handled);
			Assert.Equal(2u, NetClient.Instance.LastSerId);
			Assert.False(NetClient.Instance.IsConnected);
			Assert.Single(EventDispatcher.Instance.queue);
			EventDispatcher.Instance.queue.Clear();
			EventDispatcher.Instance.RemoveEventListener(609, listener);
			Object.DestroyImmediate(go);
			link.Close();
		}
	}
}
