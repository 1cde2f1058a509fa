/*
 * Declares protobuf-net message contracts that carry data only and hold no logic beyond tracking
 * whether a field is present. Each optional uint is stored in a nullable backing field, so "never
 * set" stays distinct from an explicit 0. The field exposes that state through a ...Specified
 * flag, and the serializer skips unset fields through the ShouldSerialize/Reset pair.
 * CmdMonsterPokedexDataInfoNtf nests lists of MonsterMapInfo, MapDataInfo and CollectionCardInfo,
 * while the other types are flat bodies keyed by a card id. Every type implements IExtensible, so
 * each instance can hold fields that this contract does not declare in its own extension object.
 */
namespace Proto
{
	/// <summary>
	/// Pairs one optional map id with a repeated list of MonsterDataInfo entries. The Name given to
	/// ProtoContract is the message name, independent of the C# class name.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"MonsterMapInfo")]
	[global::System.Serializable]
	public class MonsterMapInfo : ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null means the field was never set or was not on the wire. The public getter folds null
		/// to 0, so read mapidSpecified whenever 0 and absent must be told apart.
		/// </summary>
		private uint? _mapid;
		/// <summary>
		/// Readonly and created with the instance, so it is never null and cannot be swapped for
		/// another list. Callers and deserialization both fill this same list in place.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MonsterDataInfo> _monsterata = new global::System.Collections.Generic.List<MonsterDataInfo>();

		public MonsterMapInfo() {}
		
		/// <summary>
		/// Field number 1 is the identity on the wire; the property and Name can be renamed without
		/// breaking peers, but the number cannot. TwosComplement writes the uint as an ordinary
		/// varint.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mapid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint mapid
		{
			// An unset field reads as 0: a fresh instance gives mapid == 0 while mapidSpecified is
			// false.
			get { return _mapid ?? default(uint); }
			// Any assignment, including 0, marks the field present and makes it serialize.
			set { _mapid = value; }
		}
		/// <summary>
		/// Browsable(false) and XmlIgnore keep the presence flag out of property grids and XML
		/// serialization, so only the protobuf path sees it.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool mapidSpecified
		{
			get { return _mapid != null; }
			set
			{
				// Acts only when the requested state differs from the current one. On a fresh
				// instance, setting true assigns this.mapid, which is 0, making the field an
				// explicit 0. Setting true again keeps an existing 7 unchanged, and setting false
				// clears the field back to null.
				if (value == (_mapid == null))
					_mapid = value ? this.mapid : (uint?)null;
			}
		}
		/// <summary>
		/// Follows the protobuf-net ShouldSerialize convention: returning false leaves the field
		/// out of the output entirely rather than writing 0.
		/// </summary>
		private bool ShouldSerializemapid() { return mapidSpecified; }
		/// <summary>
		/// Follows the protobuf-net Reset convention and returns the field to the unset state
		/// through the flag setter.
		/// </summary>
		private void Resetmapid() { mapidSpecified = false; }

		/// <summary>
		/// A repeated field with each element written as a nested message. An empty list writes
		/// nothing for field 2.
		/// </summary>
		[ProtoBuf.ProtoMember(2, Name = @"monsterata", DataFormat = ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MonsterDataInfo> monsterata
		{
			// Getter only: to change the contents, modify this list, because there is no setter to
			// assign a new one.
			get { return _monsterata; }
		}

		/// <summary>
		/// Stays null until an extension holder is requested with createIfMissing set to true.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Passes the field by ref so Extensible.GetExtensionObject can create the holder and store
		/// it here on first need. With createIfMissing false, no holder is created.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Carries an optional map id and an optional level, each with its own presence flag.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"MapDataInfo")]
	[global::System.Serializable]
	public class MapDataInfo : ProtoBuf.IExtensible
	{
		public MapDataInfo() {}
		
		/// <summary>
		/// Same presence rule as MonsterMapInfo.mapid: null means absent, and the getter turns
		/// absence into 0.
		/// </summary>
		private uint? _mapId;
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mapId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint mapId
		{
			get { return _mapId ?? default(uint); }
			set { _mapId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool mapIdSpecified
		{
			get { return _mapId != null; }
			set
			{
				// Changes the field only on a state change, so setting true on an unset id stores
				// an explicit 0.
				if (value == (_mapId == null))
					_mapId = value ? this.mapId : (uint?)null;
			}
		}
		private bool ShouldSerializemapId() { return mapIdSpecified; }
		private void ResetmapId() { mapIdSpecified = false; }

		private uint? _level;
		/// <summary>
		/// ProtoMemberAttribute written in full is the same attribute as ProtoMember; level is
		/// field 2.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level ?? default(uint); }
			set { _level = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool levelSpecified
		{
			get { return _level != null; }
			set
			{
				// Setting level = 0 and setting levelSpecified = true on an unset level both leave
				// an explicit 0 that will be serialized.
				if (value == (_level == null))
					_level = value ? this.level : (uint?)null;
			}
		}
		/// <summary>
		/// An unset level is omitted from the output, so a reader sees it as absent, not as level
		/// 0.
		/// </summary>
		private bool ShouldSerializelevel() { return levelSpecified; }
		private void Resetlevel() { levelSpecified = false; }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Wraps a single optional card id as field 1.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CollectionCardInfo")]
	[global::System.Serializable]
	public class CollectionCardInfo : ProtoBuf.IExtensible
	{
		public CollectionCardInfo() {}
		
		private uint? _cardid;
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cardid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint cardid
		{
			// An unset id reads as 0, so check cardidSpecified before treating 0 as a real id.
			get { return _cardid ?? default(uint); }
			set { _cardid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool cardidSpecified
		{
			get { return _cardid != null; }
			set
			{
				// Only a true/false change takes effect; true on an unset id makes it an explicit
				// 0.
				if (value == (_cardid == null))
					_cardid = value ? this.cardid : (uint?)null;
			}
		}
		private bool ShouldSerializecardid() { return cardidSpecified; }
		private void Resetcardid() { cardidSpecified = false; }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Holds three repeated lists, numbered 1 to 3, and no scalar fields, so it has no Specified
	/// members. A fresh instance writes nothing for any declared field.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdMonsterPokedexDataInfoNtf")]
	[global::System.Serializable]
	public class CmdMonsterPokedexDataInfoNtf : ProtoBuf.IExtensible
	{   
		public CmdMonsterPokedexDataInfoNtf() {}
		
		/// <summary>
		/// Each MonsterMapInfo entry has its own MonsterDataInfo list, which gives two levels of
		/// nesting below this message.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MonsterMapInfo> _monsterata = new global::System.Collections.Generic.List<MonsterMapInfo>();
		[ProtoBuf.ProtoMemberAttribute(1, Name = @"monsterata", DataFormat = ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MonsterMapInfo> monsterata
		{
			get { return _monsterata; }
		}
	
		/// <summary>
		/// Field 2, written as one nested MapDataInfo message per element; an empty list writes
		/// nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MapDataInfo> _mapdata = new global::System.Collections.Generic.List<MapDataInfo>();
		[ProtoBuf.ProtoMemberAttribute(2, Name = @"mapdata", DataFormat = ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MapDataInfo> mapdata
		{
			get { return _mapdata; }
		}
	
		/// <summary>
		/// Field 3, the list of CollectionCardInfo messages. Like the other two lists it is
		/// readonly and never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CollectionCardInfo> _collectioncard = new global::System.Collections.Generic.List<CollectionCardInfo>();
		[ProtoBuf.ProtoMemberAttribute(3, Name = @"collectioncard", DataFormat = ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CollectionCardInfo> collectioncard
		{
			get { return _collectioncard; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Carries only an optional monstercardId as field 1.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdMonsterPokedexLevelUpReq")]
	[global::System.Serializable]
	public class CmdMonsterPokedexLevelUpReq : ProtoBuf.IExtensible
	{
		public CmdMonsterPokedexLevelUpReq() {}
		
		private uint? _monstercardId;
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"monstercardId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint monstercardId
		{
			get { return _monstercardId ?? default(uint); }
			set { _monstercardId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool monstercardIdSpecified
		{
			get { return _monstercardId != null; }
			set
			{
				// Setting true on an unset id stores 0 explicitly, which is then serialized as a
				// present 0.
				if (value == (_monstercardId == null))
					_monstercardId = value ? this.monstercardId : (uint?)null;
			}
		}
		private bool ShouldSerializemonstercardId() { return monstercardIdSpecified; }
		private void ResetmonstercardId() { monstercardIdSpecified = false; }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Carries three independently optional fields: monstercardId (1), killnum (2) and level (3).
	/// Any of them may be absent, and an absent one reads as 0.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdMonsterPokedexLevelUpRes")]
	[global::System.Serializable]
	public class CmdMonsterPokedexLevelUpRes : ProtoBuf.IExtensible
	{
		public CmdMonsterPokedexLevelUpRes() {}
		
		private uint? _monstercardId;
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"monstercardId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint monstercardId
		{
			get { return _monstercardId ?? default(uint); }
			set { _monstercardId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool monstercardIdSpecified
		{
			get { return _monstercardId != null; }
			set
			{
				if (value == (_monstercardId == null))
					_monstercardId = value ? this.monstercardId : (uint?)null;
			}
		}
		private bool ShouldSerializemonstercardId() { return monstercardIdSpecified; }
		private void ResetmonstercardId() { monstercardIdSpecified = false; }
		
		/// <summary>
		/// Same nullable presence pattern as monstercardId; a missing killnum is null here but
		/// reads as 0.
		/// </summary>
		private uint? _killnum;
		[ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"killnum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint killnum
		{
			get { return _killnum ?? default(uint); }
			set { _killnum = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool killnumSpecified
		{
			get { return _killnum != null; }
			set
			{
				// Setting false on a present killnum clears it to null, so it stops being
				// serialized.
				if (value == (_killnum == null))
					_killnum = value ? this.killnum : (uint?)null;
			}
		}
		private bool ShouldSerializekillnum() { return killnumSpecified; }
		private void Resetkillnum() { killnumSpecified = false; }
		
		/// <summary>
		/// Field 3; reading level gives 0 both when it is unset and when it was sent as 0, so use
		/// levelSpecified to tell them apart.
		/// </summary>
		private uint? _level;
		[ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level ?? default(uint); }
			set { _level = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool levelSpecified
		{
			get { return _level != null; }
			set
			{
				if (value == (_level == null))
					_level = value ? this.level : (uint?)null;
			}
		}
		private bool ShouldSerializelevel() { return levelSpecified; }
		private void Resetlevel() { levelSpecified = false; }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Carries an optional monstercardId (1) and an optional killnum (2).
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdMonsterPokedexSoulExchangeReq")]
	[global::System.Serializable]
	public class CmdMonsterPokedexSoulExchangeReq : ProtoBuf.IExtensible
	{
		public CmdMonsterPokedexSoulExchangeReq() {}
		
		private uint? _monstercardId;
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"monstercardId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint monstercardId
		{
			get { return _monstercardId ?? default(uint); }
			set { _monstercardId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool monstercardIdSpecified
		{
			get { return _monstercardId != null; }
			set
			{
				if (value == (_monstercardId == null))
					_monstercardId = value ? this.monstercardId : (uint?)null;
			}
		}
		private bool ShouldSerializemonstercardId() { return monstercardIdSpecified; }
		private void ResetmonstercardId() { monstercardIdSpecified = false; }
		
		/// <summary>
		/// Field 2, encoded as a varint when present and omitted when null.
		/// </summary>
		private uint? _killnum;
		[ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"killnum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint killnum
		{
			get { return _killnum ?? default(uint); }
			set { _killnum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool killnumSpecified
		{
			get { return _killnum != null; }
			set
			{
				if (value == (_killnum == null))
					_killnum = value ? this.killnum : (uint?)null;
			}
		}
		private bool ShouldSerializekillnum() { return killnumSpecified; }
		private void Resetkillnum() { killnumSpecified = false; }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Same fields as CmdMonsterPokedexLevelUpRes under the same numbers 1 to 3, each with its own
	/// presence flag.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdMonsterPokedexSoulExchangeRes")]
	[global::System.Serializable]
	public class CmdMonsterPokedexSoulExchangeRes : ProtoBuf.IExtensible
	{
		public CmdMonsterPokedexSoulExchangeRes() {}
		
		private uint? _monstercardId;
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"monstercardId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint monstercardId
		{
			get { return _monstercardId ?? default(uint); }
			set { _monstercardId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool monstercardIdSpecified
		{
			get { return _monstercardId != null; }
			set
			{
				if (value == (_monstercardId == null))
					_monstercardId = value ? this.monstercardId : (uint?)null;
			}
		}
		private bool ShouldSerializemonstercardId() { return monstercardIdSpecified; }
		private void ResetmonstercardId() { monstercardIdSpecified = false; }
		
		private uint? _killnum;
		[ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"killnum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint killnum
		{
			get { return _killnum ?? default(uint); }
			set { _killnum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool killnumSpecified
		{
			get { return _killnum != null; }
			set
			{
				if (value == (_killnum == null))
					_killnum = value ? this.killnum : (uint?)null;
			}
		}
		private bool ShouldSerializekillnum() { return killnumSpecified; }
		private void Resetkillnum() { killnumSpecified = false; }
		
		/// <summary>
		/// Field 3; absent unless level or levelSpecified = true was set.
		/// </summary>
		private uint? _level;
		[ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level ?? default(uint); }
			set { _level = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool levelSpecified
		{
			get { return _level != null; }
			set
			{
				if (value == (_level == null))
					_level = value ? this.level : (uint?)null;
			}
		}
		private bool ShouldSerializelevel() { return levelSpecified; }
		private void Resetlevel() { levelSpecified = false; }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Carries an optional monstercardId (1) and an optional killnum (2), both read as 0 when
	/// absent.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdMonsterPokedexKillNumNtf")]
	[global::System.Serializable]
	public class CmdMonsterPokedexKillNumNtf : ProtoBuf.IExtensible
	{
		public CmdMonsterPokedexKillNumNtf() {}
		
		private uint? _monstercardId;
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"monstercardId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint monstercardId
		{
			get { return _monstercardId ?? default(uint); }
			set { _monstercardId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool monstercardIdSpecified
		{
			get { return _monstercardId != null; }
			set
			{
				if (value == (_monstercardId == null))
					_monstercardId = value ? this.monstercardId : (uint?)null;
			}
		}
		private bool ShouldSerializemonstercardId() { return monstercardIdSpecified; }
		private void ResetmonstercardId() { monstercardIdSpecified = false; }
		
		/// <summary>
		/// Only a non-null value is written; setting killnum = 0 still sends field 2.
		/// </summary>
		private uint? _killnum;
		[ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"killnum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint killnum
		{
			get { return _killnum ?? default(uint); }
			set { _killnum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool killnumSpecified
		{
			get { return _killnum != null; }
			set
			{
				if (value == (_killnum == null))
					_killnum = value ? this.killnum : (uint?)null;
			}
		}
		private bool ShouldSerializekillnum() { return killnumSpecified; }
		private void Resetkillnum() { killnumSpecified = false; }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Carries one optional field named CollectioncardId; the Name in the attribute matches the
	/// property exactly, capital letter included.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdCollectionCardLevelUpReq")]
	[global::System.Serializable]
	public class CmdCollectionCardLevelUpReq : ProtoBuf.IExtensible
	{
		public CmdCollectionCardLevelUpReq() {}
		
		private uint? _CollectioncardId;
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"CollectioncardId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint CollectioncardId
		{
			get { return _CollectioncardId ?? default(uint); }
			set { _CollectioncardId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool CollectioncardIdSpecified
		{
			get { return _CollectioncardId != null; }
			set
			{
				// A state change only: true on an unset id gives an explicit 0, and false clears
				// the id to null.
				if (value == (_CollectioncardId == null))
					_CollectioncardId = value ? this.CollectioncardId : (uint?)null;
			}
		}
		private bool ShouldSerializeCollectioncardId() { return CollectioncardIdSpecified; }
		private void ResetCollectioncardId() { CollectioncardIdSpecified = false; }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Field 1 is OldCollectioncardId and field 2 is CollectioncardId, each optional on its own.
	/// Both reading 0 can mean that neither was sent, so check both Specified flags.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdCollectionCardLevelUpRes")]
	[global::System.Serializable]
	public class CmdCollectionCardLevelUpRes : ProtoBuf.IExtensible
	{
		public CmdCollectionCardLevelUpRes() {}
		
		private uint? _OldCollectioncardId;
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"OldCollectioncardId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint OldCollectioncardId
		{
			get { return _OldCollectioncardId ?? default(uint); }
			set { _OldCollectioncardId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool OldCollectioncardIdSpecified
		{
			get { return _OldCollectioncardId != null; }
			set
			{
				// Same presence toggle: only a change between set and unset alters the stored
				// value.
				if (value == (_OldCollectioncardId == null))
					_OldCollectioncardId = value ? this.OldCollectioncardId : (uint?)null;
			}
		}
		private bool ShouldSerializeOldCollectioncardId() { return OldCollectioncardIdSpecified; }
		private void ResetOldCollectioncardId() { OldCollectioncardIdSpecified = false; }
		
		private uint? _CollectioncardId;
		[ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"CollectioncardId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint CollectioncardId
		{
			get { return _CollectioncardId ?? default(uint); }
			set { _CollectioncardId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool CollectioncardIdSpecified
		{
			get { return _CollectioncardId != null; }
			set
			{
				// Turning CollectioncardIdSpecified on over an unset id stores 0 and leaves
				// OldCollectioncardId untouched.
				if (value == (_CollectioncardId == null))
					_CollectioncardId = value ? this.CollectioncardId : (uint?)null;
			}
		}
		private bool ShouldSerializeCollectioncardId() { return CollectioncardIdSpecified; }
		private void ResetCollectioncardId() { CollectioncardIdSpecified = false; }

		/// <summary>
		/// Per-instance holder for undeclared fields, created lazily like the ones in the other
		/// messages.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
