/*
 * Carries one map role's state as a protobuf message, with numbered fields for identity, health,
 * position, guild, pet, mount, shield and look, plus two repeated lists. Each scalar or byte-array
 * field is kept in a nullable backing field, where null means "absent on the wire". The public
 * getter turns absent into 0, false or null, and the setter always marks the field present. A
 * paired Specified property, a ShouldSerialize method and a Reset method let callers and the
 * serializer test or clear that presence. Wire fields this class does not declare are kept in the
 * extension object rather than dropped.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// The contract name "MapRole" is the message name protobuf-net uses for this type, and
    /// Serializable also permits binary/runtime serialization of the fields below, including the
    /// extension object.
    /// </summary>
    [Serializable, ProtoContract(Name="MapRole")]
    public class MapRole : IExtensible
    {
        /// <summary>
        /// A null value in any of these nullable fields means the field was never set or was
        /// cleared. A value, even 0, means it is present and will be written.
        /// </summary>
        private ulong? _roleId;
        /// <summary>
        /// The byte-array fields hold raw length-delimited bytes, and nothing in this class decodes
        /// them to text. Here null, not an empty array, is what marks the field as absent.
        /// </summary>
        private byte[] _name;
        private uint? _hp;
        private uint? _maxHp;
        private uint? _occupation;
        private uint? _level;
        private float? _posX;
        private float? _posY;
        private int? _camp;
        private uint? _namecolor;
        private int? _moveSpeedPer;
        /// <summary>
        /// The message-typed fields (wing, progress) have no Specified or ShouldSerialize pair, so
        /// a null reference alone is what keeps them off the wire.
        /// </summary>
        private MapWingData _wing;
        private uint? _currPetId;
        private uint? _pktype;
        private ulong? _guildUid;
        private byte[] _guildName;
        private uint? _currPetColor;
        private byte[] _currPetName;
        private uint? _guildJob;
        private uint? _title;
        private int? _currHorseInfoId;
        private int? _moveSpeedAdd;
        private MapProgressData _progress;
        private int? _honor;
        private uint? _vip;
        private uint? _teamId;
        private bool? _bossBelongFlag;
        private uint? _curShield;
        private uint? _maxShield;
        private int? _headIcon;
        private int? _currHorseSkinId;
        private int? _currTransformSkinId;
        private uint? _fashionid;
        /// <summary>
        /// Holds any fields read from the wire whose numbers no member here declares. It stays null
        /// until GetExtensionObject is asked to create it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Both lists are readonly and created with the object, so they are never null. Repeated
        /// wire items are appended to them, and an empty list writes nothing.
        /// </summary>
        private readonly List<BuffData> _buff = new List<BuffData>();
        private readonly List<MapRoleBody> _body = new List<MapRoleBody>();

        /// <summary>
        /// Field 1 uses a plain unsigned varint, so small ids take few bytes and the full 64-bit
        /// range fits in at most ten.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
        public ulong roleId
        {
            get
            {
                // When absent the getter returns 0, so roleId == 0 cannot tell "unset" from an
                // explicit zero. Use roleIdSpecified for that.
                return (!this._roleId.HasValue ? 0L : this._roleId.Value);
            }
            set
            {
                // Assigning any value, including 0, makes the field present, so it will then be
                // serialized. Only roleIdSpecified = false makes it absent again.
                this._roleId = new ulong?(value);
            }
        }

        /// <summary>
        /// Field 2 is a length-delimited bytes field. An empty array is present and written with
        /// length zero, while null is absent.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public byte[] name
        {
            get
            {
                // The stored array reference is returned as is, so changing its elements through
                // the returned array changes this object's name.
                return (this._name ?? null);
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// hp and maxHp are stored independently. Nothing here keeps hp at or below maxHp, and
        /// either may be absent while the other is set.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="hp", DataFormat=DataFormat.TwosComplement)]
        public uint hp
        {
            get
            {
                return (!this._hp.HasValue ? ((uint) 0) : this._hp.Value);
            }
            set
            {
                this._hp = new uint?(value);
            }
        }

        [ProtoMember(4, IsRequired=false, Name="maxHp", DataFormat=DataFormat.TwosComplement)]
        public uint maxHp
        {
            get
            {
                return (!this._maxHp.HasValue ? ((uint) 0) : this._maxHp.Value);
            }
            set
            {
                this._maxHp = new uint?(value);
            }
        }

        /// <summary>
        /// Field numbers jump from 4 to 7 here. Wire fields 5 and 6, if present in incoming data,
        /// match no member and go to the extension object.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="occupation", DataFormat=DataFormat.TwosComplement)]
        public uint occupation
        {
            get
            {
                return (!this._occupation.HasValue ? ((uint) 0) : this._occupation.Value);
            }
            set
            {
                this._occupation = new uint?(value);
            }
        }

        [ProtoMember(8, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public uint level
        {
            get
            {
                return (!this._level.HasValue ? ((uint) 0) : this._level.Value);
            }
            set
            {
                this._level = new uint?(value);
            }
        }

        /// <summary>
        /// FixedSize makes posX a 4-byte fixed32 on the wire, whatever its value, instead of a
        /// varint.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="posX", DataFormat=DataFormat.FixedSize)]
        public float posX
        {
            get
            {
                // An absent position reads as 0f, the same as a real coordinate of zero.
                // posXSpecified tells the two apart.
                return (!this._posX.HasValue ? 0f : this._posX.Value);
            }
            set
            {
                this._posX = new float?(value);
            }
        }

        [ProtoMember(11, IsRequired=false, Name="posY", DataFormat=DataFormat.FixedSize)]
        public float posY
        {
            get
            {
                return (!this._posY.HasValue ? 0f : this._posY.Value);
            }
            set
            {
                this._posY = new float?(value);
            }
        }

        /// <summary>
        /// camp is a signed int sent as a plain varint, not zigzag. A negative value such as -1 is
        /// sign-extended and takes ten bytes, while 1 takes one.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="camp", DataFormat=DataFormat.TwosComplement)]
        public int camp
        {
            get
            {
                return (!this._camp.HasValue ? 0 : this._camp.Value);
            }
            set
            {
                this._camp = new int?(value);
            }
        }

        [ProtoMember(13, IsRequired=false, Name="namecolor", DataFormat=DataFormat.TwosComplement)]
        public uint namecolor
        {
            get
            {
                return (!this._namecolor.HasValue ? ((uint) 0) : this._namecolor.Value);
            }
            set
            {
                this._namecolor = new uint?(value);
            }
        }

        /// <summary>
        /// Like camp, moveSpeedPer and the other signed int fields sent as plain varints take ten
        /// bytes for any negative value.
        /// </summary>
        [ProtoMember(15, IsRequired=false, Name="moveSpeedPer", DataFormat=DataFormat.TwosComplement)]
        public int moveSpeedPer
        {
            get
            {
                return (!this._moveSpeedPer.HasValue ? 0 : this._moveSpeedPer.Value);
            }
            set
            {
                this._moveSpeedPer = new int?(value);
            }
        }

        /// <summary>
        /// DefaultValue(null) marks null as this member's default. A null wing is simply not
        /// written, and a read with no field 16 leaves it null.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(0x10, IsRequired=false, Name="wing", DataFormat=DataFormat.Default)]
        public MapWingData wing
        {
            get
            {
                return this._wing;
            }
            set
            {
                this._wing = value;
            }
        }

        /// <summary>
        /// Field 17, written 0x11 here as the later tags are in hex. Decimal and hex tags mix
        /// freely, and only the numeric value matters on the wire.
        /// </summary>
        [ProtoMember(0x11, IsRequired=false, Name="currPetId", DataFormat=DataFormat.TwosComplement)]
        public uint currPetId
        {
            get
            {
                return (!this._currPetId.HasValue ? ((uint) 0) : this._currPetId.Value);
            }
            set
            {
                this._currPetId = new uint?(value);
            }
        }

        [ProtoMember(0x12, IsRequired=false, Name="pktype", DataFormat=DataFormat.TwosComplement)]
        public uint pktype
        {
            get
            {
                return (!this._pktype.HasValue ? ((uint) 0) : this._pktype.Value);
            }
            set
            {
                this._pktype = new uint?(value);
            }
        }

        /// <summary>
        /// Field 19 is an unsigned 64-bit varint. Absent reads as 0, the same as roleId.
        /// </summary>
        [ProtoMember(0x13, IsRequired=false, Name="guildUid", DataFormat=DataFormat.TwosComplement)]
        public ulong guildUid
        {
            get
            {
                return (!this._guildUid.HasValue ? 0L : this._guildUid.Value);
            }
            set
            {
                this._guildUid = new ulong?(value);
            }
        }

        /// <summary>
        /// Field 20, bytes. Setting it to null through this setter is the same as clearing it,
        /// because guildNameSpecified tests for null.
        /// </summary>
        [ProtoMember(20, IsRequired=false, Name="guildName", DataFormat=DataFormat.Default)]
        public byte[] guildName
        {
            get
            {
                return (this._guildName ?? null);
            }
            set
            {
                this._guildName = value;
            }
        }

        [ProtoMember(0x15, IsRequired=false, Name="currPetColor", DataFormat=DataFormat.TwosComplement)]
        public uint currPetColor
        {
            get
            {
                return (!this._currPetColor.HasValue ? ((uint) 0) : this._currPetColor.Value);
            }
            set
            {
                this._currPetColor = new uint?(value);
            }
        }

        /// <summary>
        /// Field 22, bytes. currPetId, currPetColor and currPetName are stored separately, so any
        /// one may be present without the others.
        /// </summary>
        [ProtoMember(0x16, IsRequired=false, Name="currPetName", DataFormat=DataFormat.Default)]
        public byte[] currPetName
        {
            get
            {
                return (this._currPetName ?? null);
            }
            set
            {
                this._currPetName = value;
            }
        }

        [ProtoMember(0x17, IsRequired=false, Name="guildJob", DataFormat=DataFormat.TwosComplement)]
        public uint guildJob
        {
            get
            {
                return (!this._guildJob.HasValue ? ((uint) 0) : this._guildJob.Value);
            }
            set
            {
                this._guildJob = new uint?(value);
            }
        }

        [ProtoMember(0x18, IsRequired=false, Name="title", DataFormat=DataFormat.TwosComplement)]
        public uint title
        {
            get
            {
                return (!this._title.HasValue ? ((uint) 0) : this._title.Value);
            }
            set
            {
                this._title = new uint?(value);
            }
        }

        /// <summary>
        /// The horse and transform skin ids are signed ints. Absent reads as 0, so a caller must
        /// check the Specified flag before treating 0 as a chosen id.
        /// </summary>
        [ProtoMember(0x19, IsRequired=false, Name="currHorseInfoId", DataFormat=DataFormat.TwosComplement)]
        public int currHorseInfoId
        {
            get
            {
                return (!this._currHorseInfoId.HasValue ? 0 : this._currHorseInfoId.Value);
            }
            set
            {
                this._currHorseInfoId = new int?(value);
            }
        }

        [ProtoMember(0x1a, IsRequired=false, Name="moveSpeedAdd", DataFormat=DataFormat.TwosComplement)]
        public int moveSpeedAdd
        {
            get
            {
                return (!this._moveSpeedAdd.HasValue ? 0 : this._moveSpeedAdd.Value);
            }
            set
            {
                this._moveSpeedAdd = new int?(value);
            }
        }

        /// <summary>
        /// Field 27, a nested message with no Specified pair. Presence is just a non-null
        /// reference, and assigning null removes it from the output.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(0x1b, IsRequired=false, Name="progress", DataFormat=DataFormat.Default)]
        public MapProgressData progress
        {
            get
            {
                return this._progress;
            }
            set
            {
                this._progress = value;
            }
        }

        [ProtoMember(0x1c, IsRequired=false, Name="honor", DataFormat=DataFormat.TwosComplement)]
        public int honor
        {
            get
            {
                return (!this._honor.HasValue ? 0 : this._honor.Value);
            }
            set
            {
                this._honor = new int?(value);
            }
        }

        [ProtoMember(0x1d, IsRequired=false, Name="vip", DataFormat=DataFormat.TwosComplement)]
        public uint vip
        {
            get
            {
                return (!this._vip.HasValue ? ((uint) 0) : this._vip.Value);
            }
            set
            {
                this._vip = new uint?(value);
            }
        }

        /// <summary>
        /// Field 30 is written in decimal, the same as field 20. Absent reads as 0.
        /// </summary>
        [ProtoMember(30, IsRequired=false, Name="teamId", DataFormat=DataFormat.TwosComplement)]
        public uint teamId
        {
            get
            {
                return (!this._teamId.HasValue ? ((uint) 0) : this._teamId.Value);
            }
            set
            {
                this._teamId = new uint?(value);
            }
        }

        /// <summary>
        /// A bool with DataFormat.Default goes on the wire as a varint 0 or 1, so an explicit false
        /// is still written once the field is present.
        /// </summary>
        [ProtoMember(0x1f, IsRequired=false, Name="bossBelongFlag", DataFormat=DataFormat.Default)]
        public bool bossBelongFlag
        {
            get
            {
                // Absent reads as false, the same as an explicit false. bossBelongFlagSpecified
                // separates the two.
                return (!this._bossBelongFlag.HasValue ? false : this._bossBelongFlag.Value);
            }
            set
            {
                this._bossBelongFlag = new bool?(value);
            }
        }

        [ProtoMember(0x20, IsRequired=false, Name="curShield", DataFormat=DataFormat.TwosComplement)]
        public uint curShield
        {
            get
            {
                return (!this._curShield.HasValue ? ((uint) 0) : this._curShield.Value);
            }
            set
            {
                this._curShield = new uint?(value);
            }
        }

        [ProtoMember(0x21, IsRequired=false, Name="maxShield", DataFormat=DataFormat.TwosComplement)]
        public uint maxShield
        {
            get
            {
                return (!this._maxShield.HasValue ? ((uint) 0) : this._maxShield.Value);
            }
            set
            {
                this._maxShield = new uint?(value);
            }
        }

        [ProtoMember(0x22, IsRequired=false, Name="headIcon", DataFormat=DataFormat.TwosComplement)]
        public int headIcon
        {
            get
            {
                return (!this._headIcon.HasValue ? 0 : this._headIcon.Value);
            }
            set
            {
                this._headIcon = new int?(value);
            }
        }

        [ProtoMember(0x23, IsRequired=false, Name="currHorseSkinId", DataFormat=DataFormat.TwosComplement)]
        public int currHorseSkinId
        {
            get
            {
                return (!this._currHorseSkinId.HasValue ? 0 : this._currHorseSkinId.Value);
            }
            set
            {
                this._currHorseSkinId = new int?(value);
            }
        }

        [ProtoMember(0x24, IsRequired=false, Name="currTransformSkinId", DataFormat=DataFormat.TwosComplement)]
        public int currTransformSkinId
        {
            get
            {
                return (!this._currTransformSkinId.HasValue ? 0 : this._currTransformSkinId.Value);
            }
            set
            {
                this._currTransformSkinId = new int?(value);
            }
        }

        /// <summary>
        /// Field 37 (0x25) is the highest number this class declares. Higher numbers in incoming
        /// data go to the extension object.
        /// </summary>
        [ProtoMember(0x25, IsRequired=false, Name="fashionid", DataFormat=DataFormat.TwosComplement)]
        public uint fashionid
        {
            get
            {
                return (!this._fashionid.HasValue ? ((uint) 0) : this._fashionid.Value);
            }
            set
            {
                this._fashionid = new uint?(value);
            }
        }
        /// <summary>
        /// Explicit interface implementation, so this is reachable only through an IExtensible
        /// reference and not as a public member of MapRole.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Passes the field by ref so the helper can store a newly created extension in it when
            // createIfMissing is true. With false and no stored extension the field stays unset.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Field 9 is repeated and read without replacing the list. Each incoming item is appended,
        /// so reading into an instance that already holds buffs adds to them.
        /// </summary>
        [ProtoMember(9, Name="buff", DataFormat=DataFormat.Default)]
        public List<BuffData> buff
        {
            get
            {
                // The same list instance is returned on every call. Callers fill or clear it in
                // place, and there is no setter to swap it.
                return this._buff;
            }
        }

        /// <summary>
        /// Reports and changes presence without touching the public value. XmlIgnore and
        /// Browsable(false) keep it out of XML output and property grids.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool bossBelongFlagSpecified
        {
            get
            {
                return this._bossBelongFlag.HasValue;
            }
            set
            {
                // Does nothing when the request already matches the current state, so setting true
                // on a present field keeps its value.
                if (value != this._bossBelongFlag.HasValue)
                {
                    // Setting true while absent stores the getter's fallback, false, as a present
                    // value. Setting false while present drops the value to null.
                    this._bossBelongFlag = !value ? ((bool?) null) : new bool?(this.bossBelongFlag);
                }
            }
        }

        /// <summary>
        /// Follows the ShouldSerialize pattern, under which the serializer writes bossBelongFlag
        /// only when this returns true, that is, only when the backing field holds a value.
        /// </summary>
        private bool ShouldSerializebossBelongFlag()
        {
            return this.bossBelongFlagSpecified;
        }

        /// <summary>
        /// Follows the Reset pattern. It clears presence through the Specified setter, so the field
        /// returns to null and reads as false.
        /// </summary>
        private void ResetbossBelongFlag()
        {
            this.bossBelongFlagSpecified = false;
        }

        /// <summary>
        /// Field 14 is repeated like buff, with the same append-on-read behavior, and is never
        /// null.
        /// </summary>
        [ProtoMember(14, Name="body", DataFormat=DataFormat.Default)]
        public List<MapRoleBody> body
        {
            get
            {
                return this._body;
            }
        }

        /// <summary>
        /// Presence flag for camp. Clearing it is the only way to stop a camp value, even 0, from
        /// being written.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool campSpecified
        {
            get
            {
                return this._camp.HasValue;
            }
            set
            {
                if (value != this._camp.HasValue)
                {
                    // Example: with camp absent, campSpecified = true stores 0 and makes it
                    // present. With camp 5, campSpecified = false sets it to null and camp then
                    // reads 0.
                    this._camp = !value ? null : new int?(this.camp);
                }
            }
        }

        /// <summary>
        /// The serializer writes field 12 only when this is true. A camp explicitly set to 0 is
        /// therefore still sent.
        /// </summary>
        private bool ShouldSerializecamp()
        {
            return this.campSpecified;
        }

        private void Resetcamp()
        {
            this.campSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool currHorseInfoIdSpecified
        {
            get
            {
                return this._currHorseInfoId.HasValue;
            }
            set
            {
                if (value != this._currHorseInfoId.HasValue)
                {
                    this._currHorseInfoId = !value ? null : new int?(this.currHorseInfoId);
                }
            }
        }

        /// <summary>
        /// The same presence test as the others, for field 25. Returning false leaves
        /// currHorseInfoId off the wire.
        /// </summary>
        private bool ShouldSerializecurrHorseInfoId()
        {
            return this.currHorseInfoIdSpecified;
        }

        /// <summary>
        /// After this runs, currHorseInfoId reads 0 and currHorseInfoIdSpecified reads false until
        /// a value is assigned again.
        /// </summary>
        private void ResetcurrHorseInfoId()
        {
            this.currHorseInfoIdSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool currHorseSkinIdSpecified
        {
            get
            {
                return this._currHorseSkinId.HasValue;
            }
            set
            {
                if (value != this._currHorseSkinId.HasValue)
                {
                    this._currHorseSkinId = !value ? null : new int?(this.currHorseSkinId);
                }
            }
        }

        private bool ShouldSerializecurrHorseSkinId()
        {
            return this.currHorseSkinIdSpecified;
        }

        private void ResetcurrHorseSkinId()
        {
            this.currHorseSkinIdSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool currPetColorSpecified
        {
            get
            {
                return this._currPetColor.HasValue;
            }
            set
            {
                if (value != this._currPetColor.HasValue)
                {
                    // Example: with currPetColor absent, setting currPetColorSpecified = true
                    // stores 0 as present. Setting it false again returns the field to null.
                    this._currPetColor = !value ? null : new uint?(this.currPetColor);
                }
            }
        }

        private bool ShouldSerializecurrPetColor()
        {
            return this.currPetColorSpecified;
        }

        private void ResetcurrPetColor()
        {
            this.currPetColorSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool currPetIdSpecified
        {
            get
            {
                return this._currPetId.HasValue;
            }
            set
            {
                if (value != this._currPetId.HasValue)
                {
                    this._currPetId = !value ? null : new uint?(this.currPetId);
                }
            }
        }

        private bool ShouldSerializecurrPetId()
        {
            return this.currPetIdSpecified;
        }

        private void ResetcurrPetId()
        {
            this.currPetIdSpecified = false;
        }

        /// <summary>
        /// Byte-array presence is a null test rather than HasValue, so an empty array counts as
        /// present.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool currPetNameSpecified
        {
            get
            {
                return (this._currPetName != null);
            }
            set
            {
                // The condition is true only when the request differs from the current state: true
                // while the field is null, or false while it is non-null.
                if (value == (this._currPetName == null))
                {
                    // Setting true while the name is null reads back null through the getter, so
                    // the field stays absent. Only assigning an array makes it present.
                    byte[] currPetName =  value ? this.currPetName : null;
                    this._currPetName = currPetName;
                }
            }
        }

        private bool ShouldSerializecurrPetName()
        {
            return this.currPetNameSpecified;
        }

        private void ResetcurrPetName()
        {
            this.currPetNameSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool curShieldSpecified
        {
            get
            {
                return this._curShield.HasValue;
            }
            set
            {
                if (value != this._curShield.HasValue)
                {
                    // Example: with curShield absent, curShieldSpecified = true stores 0 as
                    // present, and the serializer then sends a shield of 0.
                    this._curShield = !value ? null : new uint?(this.curShield);
                }
            }
        }

        private bool ShouldSerializecurShield()
        {
            return this.curShieldSpecified;
        }

        private void ResetcurShield()
        {
            this.curShieldSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool currTransformSkinIdSpecified
        {
            get
            {
                return this._currTransformSkinId.HasValue;
            }
            set
            {
                if (value != this._currTransformSkinId.HasValue)
                {
                    // Clearing keeps no copy of the old value. Setting the flag true again
                    // afterwards stores 0, not the earlier skin id.
                    this._currTransformSkinId = !value ? null : new int?(this.currTransformSkinId);
                }
            }
        }

        private bool ShouldSerializecurrTransformSkinId()
        {
            return this.currTransformSkinIdSpecified;
        }

        private void ResetcurrTransformSkinId()
        {
            this.currTransformSkinIdSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool fashionidSpecified
        {
            get
            {
                return this._fashionid.HasValue;
            }
            set
            {
                if (value != this._fashionid.HasValue)
                {
                    // Same presence switch for field 37. Setting true on an absent fashionid makes
                    // it a present 0.
                    this._fashionid = !value ? null : new uint?(this.fashionid);
                }
            }
        }

        private bool ShouldSerializefashionid()
        {
            return this.fashionidSpecified;
        }

        private void Resetfashionid()
        {
            this.fashionidSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool guildJobSpecified
        {
            get
            {
                return this._guildJob.HasValue;
            }
            set
            {
                if (value != this._guildJob.HasValue)
                {
                    this._guildJob = !value ? null : new uint?(this.guildJob);
                }
            }
        }

        /// <summary>
        /// The serializer writes field 23 only when a guild job value is held, including an
        /// explicit 0.
        /// </summary>
        private bool ShouldSerializeguildJob()
        {
            return this.guildJobSpecified;
        }

        private void ResetguildJob()
        {
            this.guildJobSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool guildNameSpecified
        {
            get
            {
                return (this._guildName != null);
            }
            set
            {
                // Only a change of state enters here. Setting false on an already null guild name,
                // or true on a non-null one, changes nothing.
                if (value == (this._guildName == null))
                {
                    // Setting true while null keeps null, because the getter returns the null
                    // field. A guild name becomes present only by assigning an array.
                    byte[] guildName =  value ? this.guildName : null;
                    this._guildName = guildName;
                }
            }
        }

        private bool ShouldSerializeguildName()
        {
            return this.guildNameSpecified;
        }

        private void ResetguildName()
        {
            this.guildNameSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool guildUidSpecified
        {
            get
            {
                return this._guildUid.HasValue;
            }
            set
            {
                if (value != this._guildUid.HasValue)
                {
                    // Clearing sets the 64-bit value to null. A later guildUidSpecified = true
                    // restores presence with 0, not the old id.
                    this._guildUid = !value ? null : new ulong?(this.guildUid);
                }
            }
        }

        private bool ShouldSerializeguildUid()
        {
            return this.guildUidSpecified;
        }

        private void ResetguildUid()
        {
            this.guildUidSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool headIconSpecified
        {
            get
            {
                return this._headIcon.HasValue;
            }
            set
            {
                if (value != this._headIcon.HasValue)
                {
                    // Example: with headIcon set to 12, headIconSpecified = false sets it to null
                    // and headIcon then reads 0.
                    this._headIcon = !value ? null : new int?(this.headIcon);
                }
            }
        }

        private bool ShouldSerializeheadIcon()
        {
            return this.headIconSpecified;
        }

        private void ResetheadIcon()
        {
            this.headIconSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool honorSpecified
        {
            get
            {
                return this._honor.HasValue;
            }
            set
            {
                if (value != this._honor.HasValue)
                {
                    // The same pattern for the signed honor field. An honor of 0 set explicitly is
                    // present and is written.
                    this._honor = !value ? null : new int?(this.honor);
                }
            }
        }

        private bool ShouldSerializehonor()
        {
            return this.honorSpecified;
        }

        private void Resethonor()
        {
            this.honorSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool hpSpecified
        {
            get
            {
                return this._hp.HasValue;
            }
            set
            {
                if (value != this._hp.HasValue)
                {
                    // hp is cleared on its own. maxHp keeps its presence and value.
                    this._hp = !value ? null : new uint?(this.hp);
                }
            }
        }

        private bool ShouldSerializehp()
        {
            return this.hpSpecified;
        }

        private void Resethp()
        {
            this.hpSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool levelSpecified
        {
            get
            {
                return this._level.HasValue;
            }
            set
            {
                if (value != this._level.HasValue)
                {
                    // Setting levelSpecified = true on an absent level stores 0 as present, so a
                    // level of 0 goes on the wire.
                    this._level = !value ? null : new uint?(this.level);
                }
            }
        }

        private bool ShouldSerializelevel()
        {
            return this.levelSpecified;
        }

        private void Resetlevel()
        {
            this.levelSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool maxHpSpecified
        {
            get
            {
                return this._maxHp.HasValue;
            }
            set
            {
                if (value != this._maxHp.HasValue)
                {
                    // Clearing maxHp leaves hp untouched. The two presence flags are fully
                    // independent.
                    this._maxHp = !value ? null : new uint?(this.maxHp);
                }
            }
        }

        private bool ShouldSerializemaxHp()
        {
            return this.maxHpSpecified;
        }

        private void ResetmaxHp()
        {
            this.maxHpSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool maxShieldSpecified
        {
            get
            {
                return this._maxShield.HasValue;
            }
            set
            {
                if (value != this._maxShield.HasValue)
                {
                    // The same independent presence switch as curShield, for field 33.
                    this._maxShield = !value ? null : new uint?(this.maxShield);
                }
            }
        }

        private bool ShouldSerializemaxShield()
        {
            return this.maxShieldSpecified;
        }

        private void ResetmaxShield()
        {
            this.maxShieldSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool moveSpeedAddSpecified
        {
            get
            {
                return this._moveSpeedAdd.HasValue;
            }
            set
            {
                if (value != this._moveSpeedAdd.HasValue)
                {
                    // The two speed fields, moveSpeedAdd and moveSpeedPer, are cleared and
                    // restored separately. Neither one's presence affects the other.
                    this._moveSpeedAdd = !value ? null : new int?(this.moveSpeedAdd);
                }
            }
        }

        private bool ShouldSerializemoveSpeedAdd()
        {
            return this.moveSpeedAddSpecified;
        }

        private void ResetmoveSpeedAdd()
        {
            this.moveSpeedAddSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool moveSpeedPerSpecified
        {
            get
            {
                return this._moveSpeedPer.HasValue;
            }
            set
            {
                if (value != this._moveSpeedPer.HasValue)
                {
                    this._moveSpeedPer = !value ? null : new int?(this.moveSpeedPer);
                }
            }
        }

        private bool ShouldSerializemoveSpeedPer()
        {
            return this.moveSpeedPerSpecified;
        }

        private void ResetmoveSpeedPer()
        {
            this.moveSpeedPerSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool nameSpecified
        {
            get
            {
                // An empty name array counts as present, and only null counts as absent.
                return (this._name != null);
            }
            set
            {
                if (value == (this._name == null))
                {
                    // Setting false on a present name drops the reference to null. Setting true
                    // while null keeps null, as with the other byte-array flags.
                    byte[] name =  value ? this.name : null;
                    this._name = name;
                }
            }
        }

        private bool ShouldSerializename()
        {
            return this.nameSpecified;
        }

        private void Resetname()
        {
            this.nameSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool namecolorSpecified
        {
            get
            {
                return this._namecolor.HasValue;
            }
            set
            {
                if (value != this._namecolor.HasValue)
                {
                    // Example: with namecolor absent, namecolorSpecified = true makes it a present
                    // 0.
                    this._namecolor = !value ? null : new uint?(this.namecolor);
                }
            }
        }

        private bool ShouldSerializenamecolor()
        {
            return this.namecolorSpecified;
        }

        private void Resetnamecolor()
        {
            this.namecolorSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool occupationSpecified
        {
            get
            {
                return this._occupation.HasValue;
            }
            set
            {
                if (value != this._occupation.HasValue)
                {
                    // Clearing occupation sets it to null, after which it reads 0 and is not
                    // written.
                    this._occupation = !value ? null : new uint?(this.occupation);
                }
            }
        }

        private bool ShouldSerializeoccupation()
        {
            return this.occupationSpecified;
        }

        private void Resetoccupation()
        {
            this.occupationSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool posXSpecified
        {
            get
            {
                return this._posX.HasValue;
            }
            set
            {
                if (value != this._posX.HasValue)
                {
                    // Example: with posX at 3.5f, posXSpecified = false sets it to null and posX
                    // reads 0f. Setting the flag true again then stores 0f, not 3.5f.
                    this._posX = !value ? null : new float?(this.posX);
                }
            }
        }

        private bool ShouldSerializeposX()
        {
            return this.posXSpecified;
        }

        private void ResetposX()
        {
            this.posXSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool posYSpecified
        {
            get
            {
                return this._posY.HasValue;
            }
            set
            {
                if (value != this._posY.HasValue)
                {
                    // posY is switched independently of posX, so a position may be sent with only
                    // one coordinate present.
                    this._posY = !value ? null : new float?(this.posY);
                }
            }
        }

        private bool ShouldSerializeposY()
        {
            return this.posYSpecified;
        }

        private void ResetposY()
        {
            this.posYSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool pktypeSpecified
        {
            get
            {
                return this._pktype.HasValue;
            }
            set
            {
                if (value != this._pktype.HasValue)
                {
                    // The explicit nullable cast does the same as the bare null in the sibling
                    // setters: it sets the field to absent.
                    this._pktype = !value ? ((uint?) null) : new uint?(this.pktype);
                }
            }
        }

        private bool ShouldSerializepktype()
        {
            return this.pktypeSpecified;
        }

        private void Resetpktype()
        {
            this.pktypeSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool roleIdSpecified
        {
            get
            {
                return this._roleId.HasValue;
            }
            set
            {
                if (value != this._roleId.HasValue)
                {
                    // Clearing the id makes it absent, so field 1 is left out of the next write
                    // and roleId reads 0.
                    this._roleId = !value ? null : new ulong?(this.roleId);
                }
            }
        }

        private bool ShouldSerializeroleId()
        {
            return this.roleIdSpecified;
        }

        private void ResetroleId()
        {
            this.roleIdSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool titleSpecified
        {
            get
            {
                return this._title.HasValue;
            }
            set
            {
                if (value != this._title.HasValue)
                {
                    // The same presence switch for field 24. A present 0 is still written.
                    this._title = !value ? null : new uint?(this.title);
                }
            }
        }

        private bool ShouldSerializetitle()
        {
            return this.titleSpecified;
        }

        private void Resettitle()
        {
            this.titleSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool vipSpecified
        {
            get
            {
                return this._vip.HasValue;
            }
            set
            {
                if (value != this._vip.HasValue)
                {
                    // Setting vipSpecified = true on an absent vip stores 0 as present.
                    this._vip = !value ? null : new uint?(this.vip);
                }
            }
        }

        private bool ShouldSerializevip()
        {
            return this.vipSpecified;
        }

        private void Resetvip()
        {
            this.vipSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool teamIdSpecified
        {
            get
            {
                return this._teamId.HasValue;
            }
            set
            {
                if (value != this._teamId.HasValue)
                {
                    // Example: with teamId 0 set explicitly, teamIdSpecified reads true and field
                    // 30 is written. teamIdSpecified = false makes it null so it is skipped.
                    this._teamId = !value ? null : new uint?(this.teamId);
                }
            }
        }

        /// <summary>
        /// The serializer writes teamId only when this returns true, following the same
        /// ShouldSerialize pattern as every scalar field above.
        /// </summary>
        private bool ShouldSerializeteamId()
        {
            return this.teamIdSpecified;
        }

        /// <summary>
        /// Resets teamId to absent through the Specified setter, so it reads 0 and is not written
        /// until it is assigned again.
        /// </summary>
        private void ResetteamId()
        {
            this.teamIdSpecified = false;
        }
    }
}
