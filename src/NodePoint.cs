using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// The NGUI attributes of one UI prefab, as MiracleUIManager.ReadNodeValue reads them (protobuf-net)
/// from nguiattr/&lt;prefab&gt;.bin: per child (hierarchy path) the script to add and its key/value pairs.
/// </summary>
[ProtoBuf.ProtoContract]
public class NodePoint
{
	/// <summary>
	/// One key/value pair of a script (e.g. "atlas" / atlas name, "font" / font name).
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class ValueInfo
	{
		[ProtoBuf.ProtoMember(1)]
		public string key;
		[ProtoBuf.ProtoMember(2)]
		public string value;
	}

	/// <summary>
	/// One script on one child of the prefab.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class NodeValue
	{
		/// <summary>
		/// Path of the child under the prefab's root; the prefab's own name for the root.
		/// </summary>
		[ProtoBuf.ProtoMember(1)]
		public string hierarchy;
		[ProtoBuf.ProtoMember(2)]
		public string script;
		[ProtoBuf.ProtoMember(3)]
		public List<ValueInfo> values = new List<ValueInfo>();
	}

	/// <summary>
	/// Member tag 1 is the protobuf wire key; renumbering it breaks existing serialized data.
	/// </summary>
	[ProtoBuf.ProtoMember(1)]
	public List<NodeValue> nodeValues = new List<NodeValue>();
}
