/*
 * Defines the protobuf-net message contracts for map traffic: pet appearance changes, adding and
 * removing map objects, role movement requests and results, and map change requests. Each optional
 * scalar field is a nullable backing field, where null means absent, and three members work
 * together on it: a public property that returns the type's default when absent, an XmlIgnore'd
 * Specified flag that reports or toggles presence, and private ShouldSerialize/Reset methods that
 * protobuf-net's member-name convention uses to skip absent fields. Repeated fields are
 * getter-only lists that the deserializer fills in place. Each class also keeps an extension
 * object so that unknown wire fields survive a read and re-write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// 地图上宠物外观发生变更,客户端可以在这个协议中做地图上的场景表现
	/// </summary>
	
    [Serializable, ProtoBuf.ProtoContract(Name=@"CmdMapPetChangeNtf")]
    public class CmdMapPetChangeNtf : IExtensible
    {
        /// <summary>
        /// All four fields start absent, so every getter returns 0 or null until a value is
        /// assigned or read from the wire.
        /// </summary>
        public CmdMapPetChangeNtf() {}
    	
    	/// <summary>
    	/// Null means field 1 was never set or received, which is different from an explicit 0 that
    	/// is still written to the wire.
    	/// </summary>
    	private ulong? _roleId;
		/// <summary>
		/// TwosComplement on an unsigned type is a plain varint without zigzag, so a roleId of 300
		/// takes two bytes (0xAC 0x02) after the tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong roleId
		{
			// Reading an absent field gives 0, so callers who must tell "missing" apart from
			// "zero" have to check roleIdSpecified.
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified
		{
			get { return _roleId != null; }
			// The assignment only runs when the requested state differs from the current one.
			// Setting true while absent stores this.roleId, which is still 0, so the field becomes
			// present with value 0. Setting false while present clears it. Repeating the current
			// state does nothing.
			set { if (value == (_roleId == null))_roleId = value ? this.roleId : (ulong?)null; }
		}
		/// <summary>
		/// protobuf-net calls this by name before writing field 1, so an absent roleId produces no
		/// bytes at all.
		/// </summary>
		private bool ShouldSerializeroleId() { return roleIdSpecified; }
		/// <summary>
		/// Clearing presence here also makes the getter fall back to 0.
		/// </summary>
		private void ResetroleId() { roleIdSpecified = false; }
    	
    	/// <summary>
    	/// Same presence pattern as roleId, as field 2 with a 32-bit varint.
    	/// </summary>
    	private uint? _petInfoId;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"petInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint petInfoId
		{
			get { return _petInfoId ?? default(uint); }
			set { _petInfoId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool petInfoIdSpecified
		{
			get { return _petInfoId != null; }
			set { if (value == (_petInfoId == null))_petInfoId = value ? this.petInfoId : (uint?)null; }
		}
		private bool ShouldSerializepetInfoId() { return petInfoIdSpecified; }
		private void ResetpetInfoId() { petInfoIdSpecified = false; }
    	
    	/// <summary>
    	/// Field 3 is kept as a raw uint. This class applies no colour mapping.
    	/// </summary>
    	private uint? _petColor;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"petColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint petColor
		{
			get { return _petColor ?? default(uint); }
			set { _petColor = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool petColorSpecified
		{
			get { return _petColor != null; }
			set { if (value == (_petColor == null))_petColor = value ? this.petColor : (uint?)null; }
		}
		private bool ShouldSerializepetColor() { return petColorSpecified; }
		private void ResetpetColor() { petColorSpecified = false; }
    	
    	/// <summary>
    	/// Raw bytes of field 4, sent length-delimited. No text encoding is applied here, so
    	/// turning them into a string is left to the reader.
    	/// </summary>
    	private byte[] _petName;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"petName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] petName
		{
			// The fallback is null as well, so an absent name reads back as null, not as an empty
			// array.
			get { return _petName ?? default(byte[]); }
			set { _petName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool petNameSpecified
		{
			get { return _petName != null; }
			// For a reference type, setting true while absent assigns petName, which is still
			// null, so the field stays absent. Only assigning a non-null array makes it present,
			// and setting false drops the array.
			set { if (value == (_petName == null))_petName = value ? this.petName : (byte[])null; }
		}
		private bool ShouldSerializepetName() { return petNameSpecified; }
		private void ResetpetName() { petNameSpecified = false; }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true. It holds
        /// fields this contract does not declare, so re-serializing keeps them.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the extension store is reached only through IExtensible and
        /// not through the class's public surface.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  			
	/// <summary>
	/// 向客户端同步某批次的Obj ，允许全替换,可用于自动重连
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name=@"CmdMapAddObjNtf")]
	public class CmdMapAddObjNtf : IExtensible
	{
		/// <summary>
		/// The four lists are created empty, and newCreate is absent and reads false.
		/// </summary>
		public CmdMapAddObjNtf() {}
		
		/// <summary>
		/// The list is readonly and has no setter, so deserialization appends into this instance;
		/// reading into a reused object adds to any entries it already holds.
		/// </summary>
		private readonly List<MapRole> _role = new List<MapRole>();
		/// <summary>
		/// A repeated field: each MapRole is written as its own length-delimited entry under tag 1,
		/// and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<MapRole> role
		{
			get { return _role; }
		}
		
		private readonly List<MapMonster> _monster = new List<MapMonster>();
		[global::ProtoBuf.ProtoMember(2, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<MapMonster> monster
		{
			get { return _monster; }
		}
		
		private readonly List<MapNpc> _npc = new List<MapNpc>();
		[global::ProtoBuf.ProtoMember(3, Name=@"npc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<MapNpc> npc
		{
			get { return _npc; }
		}
		
		private readonly List<MapItem> _item = new List<MapItem>();
		[global::ProtoBuf.ProtoMember(4, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<MapItem> item
		{
			get { return _item; }
		}
		
		/// <summary>
		/// Nullable, so a sender can leave the flag out completely; a receiver then sees false from
		/// the getter and false from newCreateSpecified.
		/// </summary>
		private bool? _newCreate;
		/// <summary>
		/// A bool with the default format goes on the wire as a varint 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"newCreate", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool newCreate
		{
			get { return _newCreate ?? default(bool); }
			set { _newCreate = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool newCreateSpecified
		{
			get { return _newCreate != null; }
			// Setting true while absent marks the flag present with value false, which means false
			// is then written explicitly.
			set { if (value == (_newCreate == null))_newCreate = value ? this.newCreate : (bool?)null; }
		}
		private bool ShouldSerializenewCreate() { return newCreateSpecified; }
		private void ResetnewCreate() { newCreateSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Pairs a monster id with a 64-bit uid, so a removal entry carries both numbers. Both fields
	/// are optional and follow the same presence pattern as the other scalars.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name=@"MapMonsterHandle")]
	public class MapMonsterHandle : IExtensible
	{
		public MapMonsterHandle() {}
		
		private uint? _monsterId;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint monsterId
		{
			get { return _monsterId ?? default(uint); }
			set { _monsterId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool monsterIdSpecified
		{
			get { return _monsterId != null; }
			set { if (value == (_monsterId == null))_monsterId = value ? this.monsterId : (uint?)null; }
		}
		private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
		private void ResetmonsterId() { monsterIdSpecified = false; }
		
		/// <summary>
		/// Field 2 is 64-bit, where monsterId is 32-bit, so the two cannot be swapped without
		/// losing bits.
		/// </summary>
		private ulong? _uid;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong uid
		{
			get { return _uid ?? default(ulong); }
			set { _uid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return _uid != null; }
			set { if (value == (_uid == null))_uid = value ? this.uid : (ulong?)null; }
		}
		private bool ShouldSerializeuid() { return uidSpecified; }
		/// <summary>
		/// Clearing uid means only monsterId is written, if it is present.
		/// </summary>
		private void Resetuid() { uidSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 向客户端移除周围的Obj
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name=@"CmdMapRemoveObjNtf")]
	public class CmdMapRemoveObjNtf : IExtensible
	{
		/// <summary>
		/// Every list starts empty, and a receiver reading only some tags gets empty lists for the
		/// rest.
		/// </summary>
		public CmdMapRemoveObjNtf() {}
		
		/// <summary>
		/// Roles are listed by 64-bit id only, not by the full objects sent in CmdMapAddObjNtf.
		/// </summary>
		private readonly List<ulong> _role = new List<ulong>();
		[global::ProtoBuf.ProtoMember(1, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<ulong> role
		{
			get { return _role; }
		}
		
		private readonly List<uint> _monster = new List<uint>();
        /// <summary>
        /// No IsPacked is set, so each id is written with its own tag; three ids cost three
        /// tag-plus-varint pairs.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"monster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> monster
		{
			get { return _monster; }
		}
		
		private readonly List<uint> _npc = new List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"npc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> npc
		{
			get { return _npc; }
		}
		
		private readonly List<uint> _item = new List<uint>();
		[global::ProtoBuf.ProtoMember(4, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> item
		{
			get { return _item; }
		}
		
		/// <summary>
		/// A removal can name monsters through the plain monster list, through these handles, or
		/// through both. Nothing here makes the two lists agree.
		/// </summary>
		private readonly List<MapMonsterHandle> _monsterHandle = new List<MapMonsterHandle>();
		[global::ProtoBuf.ProtoMember(5, Name=@"monsterHandle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<MapMonsterHandle> monsterHandle
		{
			get { return _monsterHandle; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// 玩家发起的自己的坐标移动协议
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"CmdMapRoleMoveReq")]
	public class CmdMapRoleMoveReq : IExtensible
	{
		/// <summary>
		/// All four coordinates start absent and read 0f.
		/// </summary>
		public CmdMapRoleMoveReq() { }

		/// <summary>
		/// Null separates a coordinate that was never sent from a real 0f position.
		/// </summary>
		private float? _clientdstPosX;
		/// <summary>
		/// The field numbers start at 3. Tags 1 and 2 are not declared in this class, so any such
		/// data that arrives ends up in the extension object.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"clientdstPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float clientdstPosX
		{
			// The getter falls back to 0f, which is the origin; use clientdstPosXSpecified before
			// trusting the value.
			get { return (float)(_clientdstPosX ?? default(float)); }
			set { _clientdstPosX = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool clientdstPosXSpecified
		{
			get { return _clientdstPosX != null; }
			// Setting true on an absent coordinate makes it present at 0f, so it is then sent as
			// an explicit zero.
			set { if (value == (_clientdstPosX == null)) _clientdstPosX = value ? this.clientdstPosX : (float?)null; }
		}
		private bool ShouldSerializeclientdstPosX() { return clientdstPosXSpecified; }
		private void ResetclientdstPosX() { clientdstPosXSpecified = false; }

		private float? _clientdstPosY;
		/// <summary>
		/// FixedSize for a float always takes four bytes after the tag, whatever the value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"clientdstPosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float clientdstPosY
		{
			get { return (float)(_clientdstPosY ?? default(float)); }
			set { _clientdstPosY = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool clientdstPosYSpecified
		{
			get { return _clientdstPosY != null; }
			set { if (value == (_clientdstPosY == null)) _clientdstPosY = value ? this.clientdstPosY : (float?)null; }
		}
		private bool ShouldSerializeclientdstPosY() { return clientdstPosYSpecified; }
		private void ResetclientdstPosY() { clientdstPosYSpecified = false; }

		private float? _curPosX;
		/// <summary>
		/// Fields 5 and 6 carry the current position, separate from the destination in fields 3 and
		/// 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"curPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float curPosX
		{
			get { return (float)(_curPosX ?? default(float)); }
			set { _curPosX = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool curPosXSpecified
		{
			get { return _curPosX != null; }
			set { if (value == (_curPosX == null)) _curPosX = value ? this.curPosX : (float?)null; }
		}
		private bool ShouldSerializecurPosX() { return curPosXSpecified; }
		private void ResetcurPosX() { curPosXSpecified = false; }

		private float? _curPosY;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"curPosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float curPosY
		{
			get { return (float)(_curPosY ?? default(float)); }
			set { _curPosY = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool curPosYSpecified
		{
			get { return _curPosY != null; }
			set { if (value == (_curPosY == null)) _curPosY = value ? this.curPosY : (float?)null; }
		}
		private bool ShouldSerializecurPosY() { return curPosYSpecified; }
		/// <summary>
		/// After a reset the Y coordinate is left out of the message and reads 0f.
		/// </summary>
		private void ResetcurPosY() { curPosYSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// 通知玩家坐标移动（以Obj名义）
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"CmdMapRoleMoveRes")]
	public class CmdMapRoleMoveRes : IExtensible
	{
		/// <summary>
		/// Starts with no role and no coordinates, and every getter returns zero.
		/// </summary>
		public CmdMapRoleMoveRes() { }

		private ulong? _roleId;
		/// <summary>
		/// Field 1 names which role the coordinates belong to, as a 64-bit varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong roleId
		{
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified
		{
			get { return _roleId != null; }
			set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
		}
		private bool ShouldSerializeroleId() { return roleIdSpecified; }
		private void ResetroleId() { roleIdSpecified = false; }

		/// <summary>
		/// Fields 2 and 3 are a separate position pair from curPosX and curPosY in fields 4 and 5.
		/// Both pairs use fixed 4-byte floats.
		/// </summary>
		private float? _posX;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posX
		{
			get { return (float)(_posX ?? default(float)); }
			set { _posX = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posXSpecified
		{
			get { return _posX != null; }
			// Clearing posX while posY stays set sends half a coordinate, and a receiver would
			// read the missing axis as 0f.
			set { if (value == (_posX == null)) _posX = value ? this.posX : (float?)null; }
		}
		private bool ShouldSerializeposX() { return posXSpecified; }
		private void ResetposX() { posXSpecified = false; }

		private float? _posY;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posY
		{
			get { return (float)(_posY ?? default(float)); }
			set { _posY = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posYSpecified
		{
			get { return _posY != null; }
			set { if (value == (_posY == null)) _posY = value ? this.posY : (float?)null; }
		}
		private bool ShouldSerializeposY() { return posYSpecified; }
		private void ResetposY() { posYSpecified = false; }

		/// <summary>
		/// Field 4 here and field 5 in CmdMapRoleMoveReq both carry a name of curPosX, but the tag
		/// numbers differ.
		/// </summary>
		private float? _curPosX;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"curPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float curPosX
		{
			get { return (float)(_curPosX ?? default(float)); }
			set { _curPosX = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool curPosXSpecified
		{
			get { return _curPosX != null; }
			set { if (value == (_curPosX == null)) _curPosX = value ? this.curPosX : (float?)null; }
		}
		private bool ShouldSerializecurPosX() { return curPosXSpecified; }
		private void ResetcurPosX() { curPosXSpecified = false; }

		private float? _curPosY;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"curPosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float curPosY
		{
			get { return (float)(_curPosY ?? default(float)); }
			set { _curPosY = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool curPosYSpecified
		{
			get { return _curPosY != null; }
			set { if (value == (_curPosY == null)) _curPosY = value ? this.curPosY : (float?)null; }
		}
		private bool ShouldSerializecurPosY() { return curPosYSpecified; }
		private void ResetcurPosY() { curPosYSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 玩家发起换地图
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name=@"CmdMapRoleChgMapReq")]
	public class CmdMapRoleChgMapReq : IExtensible
	{
		/// <summary>
		/// mapId starts absent, and a request sent without it is read as map 0 by the getter.
		/// </summary>
		public CmdMapRoleChgMapReq() {}
		
		/// <summary>
		/// This is the only payload field; the message has no other declared tag.
		/// </summary>
		private uint? _mapId;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint mapId
		{
			get { return _mapId ?? default(uint); }
			set { _mapId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool mapIdSpecified
		{
			get { return _mapId != null; }
			// Setting true while absent marks map 0 as explicitly requested.
			set { if (value == (_mapId == null))_mapId = value ? this.mapId : (uint?)null; }
		}
		private bool ShouldSerializemapId() { return mapIdSpecified; }
		/// <summary>
		/// After a reset the message goes out with no declared fields, as an empty body plus any
		/// extension data.
		/// </summary>
		private void ResetmapId() { mapIdSpecified = false; }
		
		private IExtension extensionObject;
		/// <summary>
		/// Same extension pattern as in the other messages, so unknown fields survive a read and
		/// re-write of this request.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
