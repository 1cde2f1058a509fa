/*
 * Protobuf-net contract with three optional uint fields: lvl at tag 1, blessvalue at tag 2 and
 * result at tag 3. The first two match the first two tags of CmdMagicBookInfoNtf. Each field keeps
 * a uint?, so a reader can tell a received 0 from a field that never arrived.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMagicBookLevelUpRes")]
	public class CmdMagicBookLevelUpRes : IExtensible
	{
		private uint? _lvl;
		[ProtoMember(1, IsRequired=false, Name="lvl", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint lvl
		{
			get { return _lvl ?? default(uint); }
			set { _lvl = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool lvlSpecified
		{
			get { return _lvl != null; }
			set
			{
				if (value == (_lvl == null))
					_lvl = value ? lvl : (uint?)null;
			}
		}
		private bool ShouldSerializelvl() { return lvlSpecified; }
		private void Resetlvl() { lvlSpecified = false; }

		private uint? _blessvalue;
		[ProtoMember(2, IsRequired=false, Name="blessvalue", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint blessvalue
		{
			get { return _blessvalue ?? default(uint); }
			set { _blessvalue = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool blessvalueSpecified
		{
			get { return _blessvalue != null; }
			set
			{
				if (value == (_blessvalue == null))
					_blessvalue = value ? blessvalue : (uint?)null;
			}
		}
		private bool ShouldSerializeblessvalue() { return blessvalueSpecified; }
		private void Resetblessvalue() { blessvalueSpecified = false; }

		private uint? _result;
		[ProtoMember(3, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint result
		{
			get { return _result ?? default(uint); }
			set { _result = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool resultSpecified
		{
			get { return _result != null; }
			set
			{
				// this.result names the property rather than the field; when unset it reads 0, so
				// enabling the flag stores an explicit 0.
				if (value == (_result == null))
					_result = value ? this.result : (uint?)null;
			}
		}
		/// <summary>
		/// protobuf-net calls this by name before writing tag 3; false means result is left out
		/// entirely and the receiver sees it as unset.
		/// </summary>
		private bool ShouldSerializeresult() { return resultSpecified; }
		private void Resetresult() { resultSpecified = false; }

		private IExtension extensionObject;
		/// <summary>
		/// Lazily creates the holder for unknown fields met while reading, so they are written back
		/// out unchanged.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
