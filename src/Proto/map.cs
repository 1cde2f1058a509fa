/*
 * Defines protobuf-net message contracts for map data: NPCs and items placed on a map, a notice
 * sent when a role enters a map, a load-complete request and its empty response, and a monster
 * move-speed notice. Every field is kept in a nullable backing field, so a message can tell "never
 * set" apart from "set to zero or false". Each field's property, its Specified flag and its
 * ShouldSerialize and Reset methods all read or write that one backing field. The serializer
 * writes a field only when its flag is true. Each class also keeps a lazily created extension
 * object for tags it does not declare.
 */
namespace Proto
{

    /// <summary>
    /// Six optional fields, tags 1 to 6. A freshly constructed instance has no field present and
    /// serializes to zero bytes. Unknown tags read from the wire are kept in the extension object
    /// at the end of the class.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapNpc")]
    public class MapNpc : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A null backing field means absent. The public getter hides this by returning the type's
        /// default, so use the matching Specified flag to tell an absent npcId from an npcId of 0.
        /// </summary>
        private uint? _npcId;
        private uint? _confId;
        private float? _posX;
        private float? _posY;
        private float? _angle;
        private uint? _activityId;
        /// <summary>
        /// TwosComplement on a uint is a plain varint, so small ids cost one byte: values 0 to 127
        /// take one byte, and 300 takes two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint npcId
        {
            // Reading an absent field yields 0 and does not mark it present, so reads never change
            // what gets serialized.
            get { return _npcId ?? default(uint); }
            // Any assignment marks the field present, including 0. After npcId = 0 the field is
            // still written to the wire, unlike proto3's rule of skipping defaults.
            set { _npcId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool npcIdSpecified
        {
            get { return _npcId != null; }
            // Changes state only when the requested state differs from the current one. Starting
            // absent, setting true stores this.npcId, which is 0, so the field becomes present
            // with 0. Setting true again compares true with false and keeps the existing value.
            // Setting false stores null.
            set { if (value == (_npcId == null)) _npcId = value ? this.npcId : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its ShouldSerialize-plus-member name pattern and skips
        /// the field when it returns false. It must stay in step with the Specified getter.
        /// </summary>
        private bool ShouldSerializenpcId() { return npcIdSpecified; }
        /// <summary>
        /// Clears the field back to absent through the flag. Afterwards the getter returns 0 and
        /// the field is not serialized.
        /// </summary>
        private void ResetnpcId() { npcIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"confId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint confId
        {
            get { return _confId ?? default(uint); }
            set { _confId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool confIdSpecified
        {
            get { return _confId != null; }
            set { if (value == (_confId == null)) _confId = value ? this.confId : (uint?)null; }
        }
        private bool ShouldSerializeconfId() { return confIdSpecified; }
        private void ResetconfId() { confIdSpecified = false; }

        /// <summary>
        /// FixedSize writes the float as four little-endian bytes for any value, so 0.0 costs as
        /// much as 1234.5 once the field is present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posX
        {
            get { return _posX ?? default(float); }
            set { _posX = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posXSpecified
        {
            get { return _posX != null; }
            set { if (value == (_posX == null)) _posX = value ? this.posX : (float?)null; }
        }
        private bool ShouldSerializeposX() { return posXSpecified; }
        private void ResetposX() { posXSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posY
        {
            get { return _posY ?? default(float); }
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

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"angle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float angle
        {
            // An absent angle reads as 0.0. Check angleSpecified before treating 0.0 as a real
            // heading.
            get { return _angle ?? default(float); }
            set { _angle = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool angleSpecified
        {
            get { return _angle != null; }
            set { if (value == (_angle == null)) _angle = value ? this.angle : (float?)null; }
        }
        private bool ShouldSerializeangle() { return angleSpecified; }
        private void Resetangle() { angleSpecified = false; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint activityId
        {
            // Like the other ids, an absent activityId reads as 0. activityIdSpecified is the only
            // way to tell it from a sent 0.
            get { return _activityId ?? default(uint); }
            set { _activityId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool activityIdSpecified
        {
            get { return _activityId != null; }
            set { if (value == (_activityId == null)) _activityId = value ? this.activityId : (uint?)null; }
        }
        private bool ShouldSerializeactivityId() { return activityIdSpecified; }
        private void ResetactivityId() { activityIdSpecified = false; }
        /// <summary>
        /// Stays null until the serializer or a caller asks for it with createIfMissing true. It
        /// then holds fields whose tags this class does not declare, so they survive a
        /// read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference. The
        /// shared helper creates the object on first demand and returns null when it is missing and
        /// creation is not asked for.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same presence pattern as MapNpc, over tags 1 to 6. Here the position is tags 4 and 5,
    /// because num takes tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapItem")]
    public class MapItem : global::ProtoBuf.IExtensible
    {
        private uint? _id;
        private uint? _confId;
        /// <summary>
        /// An absent num reads as 0, exactly like num = 0. numSpecified is what separates them.
        /// </summary>
        private uint? _num;
        private float? _posX;
        private float? _posY;
        /// <summary>
        /// The only 64-bit field in these messages. Its getter falls back to 0UL when absent.
        /// </summary>
        private ulong? _ownerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id ?? default(uint); }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"confId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint confId
        {
            get { return _confId ?? default(uint); }
            set { _confId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool confIdSpecified
        {
            get { return _confId != null; }
            set { if (value == (_confId == null)) _confId = value ? this.confId : (uint?)null; }
        }
        private bool ShouldSerializeconfId() { return confIdSpecified; }
        private void ResetconfId() { confIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint num
        {
            get { return _num ?? default(uint); }
            set { _num = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool numSpecified
        {
            get { return _num != null; }
            // Setting numSpecified = true on an absent field stores 0 and makes it present. It
            // does not leave the field absent.
            set { if (value == (_num == null)) _num = value ? this.num : (uint?)null; }
        }
        private bool ShouldSerializenum() { return numSpecified; }
        private void Resetnum() { numSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posX
        {
            get { return _posX ?? default(float); }
            set { _posX = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool posXSpecified
        {
            get { return _posX != null; }
            set { if (value == (_posX == null)) _posX = value ? this.posX : (float?)null; }
        }
        private bool ShouldSerializeposX() { return posXSpecified; }
        private void ResetposX() { posXSpecified = false; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posY
        {
            get { return _posY ?? default(float); }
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
        /// A ulong varint takes up to ten bytes. Values at or above 2^63 use the full ten, while an
        /// ownerId of 5 uses one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ownerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong ownerId
        {
            get { return _ownerId ?? default(ulong); }
            set { _ownerId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool ownerIdSpecified
        {
            get { return _ownerId != null; }
            set { if (value == (_ownerId == null)) _ownerId = value ? this.ownerId : (ulong?)null; }
        }
        private bool ShouldSerializeownerId() { return ownerIdSpecified; }
        private void ResetownerId() { ownerIdSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its tags are 1, 4, 5, 6, 7 and 8, with nothing at 2 or 3. Data arriving with tag 2 or 3 goes
    /// into the extension object, not into any property here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdMapRoleEnterNtf")]
    public class CmdMapRoleEnterNtf : global::ProtoBuf.IExtensible
    {
        private uint? _mapId;
        private float? _posX;
        private float? _posY;
        private int? _line;
        private int? _maxLine;
        private uint? _logFlag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_mapId == null)) _mapId = value ? this.mapId : (uint?)null; }
        }
        private bool ShouldSerializemapId() { return mapIdSpecified; }
        private void ResetmapId() { mapIdSpecified = false; }

        /// <summary>
        /// posX is tag 4 in this message but tag 3 in MapNpc. The tag numbers must match the
        /// sending side's schema, not the order of properties here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posX
        {
            get { return _posX ?? default(float); }
            set { _posX = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posXSpecified
        {
            get { return _posX != null; }
            set { if (value == (_posX == null)) _posX = value ? this.posX : (float?)null; }
        }
        private bool ShouldSerializeposX() { return posXSpecified; }
        private void ResetposX() { posXSpecified = false; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posY
        {
            get { return _posY ?? default(float); }
            set { _posY = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool posYSpecified
        {
            get { return _posY != null; }
            set { if (value == (_posY == null)) _posY = value ? this.posY : (float?)null; }
        }
        private bool ShouldSerializeposY() { return posYSpecified; }
        private void ResetposY() { posYSpecified = false; }

        /// <summary>
        /// A negative int under TwosComplement is sign-extended to 64 bits before varint encoding,
        /// so line = -1 takes ten bytes and line = 3 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int line
        {
            get { return _line ?? default(int); }
            set { _line = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lineSpecified
        {
            get { return _line != null; }
            set { if (value == (_line == null)) _line = value ? this.line : (int?)null; }
        }
        private bool ShouldSerializeline() { return lineSpecified; }
        private void Resetline() { lineSpecified = false; }

        /// <summary>
        /// maxLine shares line's encoding and presence rules. The code does not check one against
        /// the other, so any pair of int values is accepted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"maxLine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxLine
        {
            get { return _maxLine ?? default(int); }
            set { _maxLine = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxLineSpecified
        {
            get { return _maxLine != null; }
            set { if (value == (_maxLine == null)) _maxLine = value ? this.maxLine : (int?)null; }
        }
        private bool ShouldSerializemaxLine() { return maxLineSpecified; }
        private void ResetmaxLine() { maxLineSpecified = false; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"logFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint logFlag
        {
            // An absent logFlag reads as 0. logFlagSpecified separates "not sent" from "sent as
            // 0".
            get { return _logFlag ?? default(uint); }
            set { _logFlag = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool logFlagSpecified
        {
            get { return _logFlag != null; }
            set { if (value == (_logFlag == null)) _logFlag = value ? this.logFlag : (uint?)null; }
        }
        private bool ShouldSerializelogFlag() { return logFlagSpecified; }
        private void ResetlogFlag() { logFlagSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single optional bool. An instance with firstLoad never set serializes to nothing, which
    /// differs on the wire from firstLoad = false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdMapLoadOkReq")]
    public class CmdMapLoadOkReq : global::ProtoBuf.IExtensible
    {
        private bool? _firstLoad;
        /// <summary>
        /// DataFormat.Default for a bool writes a one-byte varint, 0 or 1, under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"firstLoad", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool firstLoad
        {
            get { return _firstLoad ?? default(bool); }
            set { _firstLoad = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool firstLoadSpecified
        {
            get { return _firstLoad != null; }
            // On an absent field, setting this flag to true stores false, so the message then
            // carries an explicit false, not nothing.
            set { if (value == (_firstLoad == null)) _firstLoad = value ? this.firstLoad : (bool?)null; }
        }
        private bool ShouldSerializefirstLoad() { return firstLoadSpecified; }
        private void ResetfirstLoad() { firstLoadSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so a fresh instance serializes to an empty payload. Any tags it receives
    /// are kept only in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdMapLoadOkRes")]
    public class CmdMapLoadOkRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The extension object is the only state this class holds, and it exists only once
        /// requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two optional fields: an unsigned id at tag 1 and a signed int at tag 2. Both follow the same
    /// nullable presence pattern as the other messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdMapMonsterMoveSpeedNtf")]
    public class CmdMapMonsterMoveSpeedNtf : global::ProtoBuf.IExtensible
    {
        private uint? _monsterId;
        private int? _moveSpeedPer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint monsterId
        {
            get { return _monsterId ?? default(uint); }
            set { _monsterId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool monsterIdSpecified
        {
            get { return _monsterId != null; }
            set { if (value == (_monsterId == null)) _monsterId = value ? this.monsterId : (uint?)null; }
        }
        private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
        private void ResetmonsterId() { monsterIdSpecified = false; }

        /// <summary>
        /// Negative values are legal here because the type is int. Under TwosComplement each
        /// negative value costs ten bytes on the wire, as with line above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"moveSpeedPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moveSpeedPer
        {
            get { return _moveSpeedPer ?? default(int); }
            set { _moveSpeedPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool moveSpeedPerSpecified
        {
            get { return _moveSpeedPer != null; }
            // Clearing this flag makes the getter return 0 and drops tag 2 from the next
            // serialization. A value set earlier is not kept.
            set { if (value == (_moveSpeedPer == null)) _moveSpeedPer = value ? this.moveSpeedPer : (int?)null; }
        }
        private bool ShouldSerializemoveSpeedPer() { return moveSpeedPerSpecified; }
        private void ResetmoveSpeedPer() { moveSpeedPerSpecified = false; }
        /// <summary>
        /// Holds tags other than 1 and 2 read from the wire, created on demand through the explicit
        /// IExtensible method below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
