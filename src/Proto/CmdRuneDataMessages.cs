/*
 * Declares a protobuf-net notification whose only content is a repeated list of cell messages
 * under field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRuneDataNtf")]
	public class CmdRuneDataNtf : IExtensible
	{
		/// <summary>
		/// Never null; each field-1 entry read is appended, and an empty list writes nothing.
		/// </summary>
		private readonly List<RuneCell> _runeCells = new List<RuneCell>();
		[ProtoMember(1, Name="runeCells", DataFormat=DataFormat.Default)]
		public List<RuneCell> runeCells
		{
			get
			{
				return this._runeCells;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
