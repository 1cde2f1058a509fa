/*
 * Round-trips a role-creation request through protobuf-net. The name survives, the occupation
 * reads back as unspecified because it was never set, and setting it flips the flag.
 */
using System.IO;
using System.Text;
using ProtoBuf;
using Proto;
using Xunit;

namespace Program.Tests
{
	public class WireTests
	{
		[Fact]
		public void MessageKeepsSetFieldsAndLeavesUnsetOnesUnset()
		{
			CmdRoleCreateReq req = new CmdRoleCreateReq();
			req.name = Encoding.UTF8.GetBytes("Hero");
			MemoryStream stream = new MemoryStream();
			Serializer.Serialize(stream, req);
			// Without this rewind, reading would start at the stream's end.
			stream.Position = 0L;
			CmdRoleCreateReq back = Serializer.Deserialize<CmdRoleCreateReq>(stream);
			Assert.Equal("Hero", Encoding.UTF8.GetString(back.name));
			Assert.False(back.occupationSpecified);
			back.occupation = 3u;
			Assert.True(back.occupationSpecified);
		}
	}
}
