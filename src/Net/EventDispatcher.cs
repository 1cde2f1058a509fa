using System;
using System.Collections.Generic;

namespace Net
{
	/// <summary>
	/// Holds the listeners of each message id and the packets waiting for the main thread.
	/// MiracleGlobal.Update drains queue and calls the listeners of each packet's id.
	/// </summary>
	public class EventDispatcher
	{
		private static EventDispatcher instance;
		public static EventDispatcher Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new EventDispatcher();
				}
				return instance;
			}
		}

		public Dictionary<int, List<Action<NetMsg>>> EventListeners = new Dictionary<int, List<Action<NetMsg>>>();

		private Queue<NetMsg> mainQueue = new Queue<NetMsg>();
		private Queue<NetMsg> received = new Queue<NetMsg>();

		/// <summary>
		/// Read on the main thread only. Packets put by the receive threads since the last read are
		/// moved in first, so the main thread never shares this queue with another thread.
		/// </summary>
		public Queue<NetMsg> queue
		{
			get
			{
				lock (this.received)
				{
					while (this.received.Count > 0)
					{
						this.mainQueue.Enqueue(this.received.Dequeue());
					}
				}
				return this.mainQueue;
			}
		}

		/// <summary>
		/// Any thread: puts a packet behind those already waiting.
		/// </summary>
		public void Enqueue(NetMsg msg)
		{
			lock (this.received)
			{
				this.received.Enqueue(msg);
			}
		}

		public void AddEventListener(int id, Action<NetMsg> listener)
		{
			List<Action<NetMsg>> listeners;
			if (!this.EventListeners.TryGetValue(id, out listeners))
			{
				listeners = new List<Action<NetMsg>>();
				this.EventListeners.Add(id, listeners);
			}
			listeners.Add(listener);
		}

		public void RemoveEventListener(int id, Action<NetMsg> listener)
		{
			List<Action<NetMsg>> listeners;
			if (this.EventListeners.TryGetValue(id, out listeners))
			{
				listeners.Remove(listener);
				if (listeners.Count == 0)
				{
					this.EventListeners.Remove(id);
				}
			}
		}
	}
}
