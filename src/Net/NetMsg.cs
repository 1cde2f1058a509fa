namespace Net
{
	/// <summary>
	/// One packet as the dispatcher hands it on: its message id, the serial id the server numbered
	/// it with (0 for none) and the protobuf body without the header.
	/// </summary>
	public class NetMsg
	{
		public ushort evtId;
		public uint serId;
		public byte[] data;
	}
}
