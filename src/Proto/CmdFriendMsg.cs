/*
 * Defines the protobuf-net contracts of the Friend command group. They include messages that carry
 * a single roleId, add, chat and update messages, and a bulk data message made of six repeated
 * lists, plus the records FriendChat, FriendRequest and RecommendRole that those messages nest.
 * Scalar and byte-array fields are optional and kept in nullable or null-able fields, so absence
 * survives a round trip. Getters map absence to the type default, and a Specified flag with
 * private ShouldSerialize and Reset methods lets protobuf-net skip or clear each field. Repeated
 * fields are read-only lists that deserialization fills in place. Field numbers, not names,
 * identify data on the wire, and the same name sits under different numbers in different records.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendActionAddReq")]
  public class CmdFriendActionAddReq : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    /// <summary>
    /// bool? rather than bool, so that an explicit false, sent as 10 00, can be told from a missing
    /// tag 2. Both read as false through agree.
    /// </summary>
    private bool? _agree;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// DataFormat.Default on a bool writes a one-byte varint. agree = true with roleId = 9
    /// serializes to 08 09 10 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"agree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool agree
    {
      get { return _agree ?? default(bool); }
      set { _agree = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool agreeSpecified {
      get { return _agree != null; }
      set {
        // Setting agreeSpecified to true on an absent field stores false and causes tag 2 to be
        // written. It cannot bring back a value that was cleared earlier, because clearing
        // discards it.
        if (value == (_agree == null))
          _agree = value ? this.agree : (bool?)null;    
      }
    }
    /// <summary>
    /// protobuf-net calls this before writing tag 2. Returning false here is what keeps an unset
    /// agree out of the output.
    /// </summary>
    private bool ShouldSerializeagree() { return agreeSpecified; }
    private void Resetagree() { agreeSpecified = false; }

    /// <summary>
    /// Holds tags that this contract does not declare, so they are written back out when the same
    /// instance is serialized again. It is created only when protobuf-net asks with createIfMissing
    /// set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendActionAddRes")]
  public class CmdFriendActionAddRes : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendAddChatRoleNtf")]
  public class CmdFriendAddChatRoleNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A nested message rather than a nullable scalar. A null role omits tag 1, and
    /// DefaultValue(null) marks null as the default, so protobuf-net has nothing to write for it.
    /// </summary>
    private FriendData _role;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public FriendData role
    {
      // Returns the stored FriendData instance itself, so changes made through it show up in this
      // message. There is no Specified flag for this field; test role for null instead.
      get { return _role; }
      set { _role = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendAddNtf")]
  public class CmdFriendAddNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Deserializing bytes with no tag 1 leaves friend null, so code reading this message must
    /// null-check it before use.
    /// </summary>
    private FriendData _friend;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public FriendData friend
    {
      get { return _friend; }
      set { _friend = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendAddReq")]
  public class CmdFriendAddReq : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    /// <summary>
    /// Holds raw bytes with no text encoding applied in this class. null means tag 2 is absent. An
    /// empty array still counts as present and is written as 12 00.
    /// </summary>
    private byte[] _name = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      // Returns the array reference itself, not a copy, so writing into the returned array changes
      // what this message will send.
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return name != null; }
      set {
        // Unlike the numeric flags, setting nameSpecified to true while name is null changes
        // nothing. this.name has no default to fall back on and returns null again. Assign an
        // array to make the field present.
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendAddRequestNtf")]
  public class CmdFriendAddRequestNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A single FriendRequest at tag 1, written as a length-prefixed sub-message after key 0A. A
    /// null req writes nothing, and a reader then sees req as null.
    /// </summary>
    private FriendRequest _req;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"req", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public FriendRequest req
    {
      get { return _req; }
      set { _req = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendAddRes")]
  public class CmdFriendAddRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// roleId is the only field. A getter result of 0 may mean a stored 0 or no tag at all, and
    /// roleIdSpecified separates the two.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendChatNtf")]
  public class CmdFriendChatNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Uses the same FriendChat record as CmdFriendChatReq, so both messages wrap the same
    /// eight-field layout at tag 1. A null chat leaves the payload empty.
    /// </summary>
    private FriendChat _chat;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public FriendChat chat
    {
      get { return _chat; }
      set { _chat = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendChatReq")]
  public class CmdFriendChatReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Getter and setter pass the FriendChat reference through unchanged. A chat object shared with
    /// another message is therefore serialized from its current state at write time.
    /// </summary>
    private FriendChat _chat;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public FriendChat chat
    {
      get { return _chat; }
      set { _chat = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendDataNtf")]
  public class CmdFriendDataNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// All six lists are created when the object is constructed and are never replaced. They are
    /// empty rather than null when no items arrived, and callers fill them with Add instead of
    /// assigning.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BlackListData> _blacklist = new global::System.Collections.Generic.List<BlackListData>();
    private readonly global::System.Collections.Generic.List<ulong> _friendlist = new global::System.Collections.Generic.List<ulong>();
    private readonly global::System.Collections.Generic.List<FriendData> _listData = new global::System.Collections.Generic.List<FriendData>();
    private readonly global::System.Collections.Generic.List<ulong> _chatlist = new global::System.Collections.Generic.List<ulong>();
    private readonly global::System.Collections.Generic.List<FriendRequest> _request = new global::System.Collections.Generic.List<FriendRequest>();
    private readonly global::System.Collections.Generic.List<FriendChat> _offChat = new global::System.Collections.Generic.List<FriendChat>();
    /// <summary>
    /// There is no setter. protobuf-net appends each decoded item to the existing list, so merging
    /// a second payload into the same instance adds to the items already there instead of replacing
    /// them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"blacklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BlackListData> blacklist
    {
      get { return _blacklist; }
    }

    /// <summary>
    /// No IsPacked option is set, so each id is written with its own key and varint. friendlist [3,
    /// 4] becomes 10 03 10 04.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"friendlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> friendlist
    {
      get { return _friendlist; }
    }

    /// <summary>
    /// Each FriendData entry goes out as its own length-prefixed sub-message under tag 3, in list
    /// order. This class does not link these entries to the ids in friendlist.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"listData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendData> listData
    {
      get { return _listData; }
    }

    /// <summary>
    /// chatlist entries use key 20 followed by a varint per id. A single id of 300 is written as 20
    /// AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"chatlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> chatlist
    {
      get { return _chatlist; }
    }

    /// <summary>
    /// Each FriendRequest is written as a separate sub-message under tag 5. Duplicates are kept as
    /// they are, since a List does not filter them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendRequest> request
    {
      get { return _request; }
    }

    /// <summary>
    /// An empty list adds no bytes, so a CmdFriendDataNtf whose six lists are all empty serializes
    /// to an empty payload, apart from any kept extension tags.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"offChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendChat> offChat
    {
      get { return _offChat; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendDataReq")]
  public class CmdFriendDataReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// ulong ids are written as plain varints. An id below 128 takes one byte after key 08, and
    /// each further 7 bits of value adds a byte, up to ten.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendDataRes")]
  public class CmdFriendDataRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The same single-field layout as the request above it. Bytes produced by either type decode
    /// into the other, so only the type the caller picks tells them apart.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendQuerryRoleForAddReq")]
  public class CmdFriendQuerryRoleForAddReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Raw query bytes with no encoding step here. A null content leaves the message empty, while
    /// an empty array sends 0A 00 and reports contentSpecified as true.
    /// </summary>
    private byte[] _content = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] content
    {
      get { return _content; }
      set { _content = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contentSpecified {
      get { return content != null; }
      set {
        // Setting contentSpecified to true has no effect when content is null, because
        // this.content returns null again. Setting it to false clears any array that was held.
        if (value == (content == null))
          content = value ? this.content : (byte[])null;    
      }
    }
    private bool ShouldSerializecontent() { return contentSpecified; }
    private void Resetcontent() { contentSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendQuerryRoleForAddRes")]
  public class CmdFriendQuerryRoleForAddRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Filled in place during deserialization. A reply with no entries sends no tag 1 and reads
    /// back as an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RecommendRole> _result = new global::System.Collections.Generic.List<RecommendRole>();
    [global::ProtoBuf.ProtoMember(1, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RecommendRole> result
    {
      get { return _result; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendRecommendRoleReq")]
  public class CmdFriendRecommendRoleReq : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendRecommendRoleRes")]
  public class CmdFriendRecommendRoleRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Same RecommendRole item type at tag 1 as CmdFriendQuerryRoleForAddRes.result, so the two
    /// messages share one wire layout.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RecommendRole> _closRoles = new global::System.Collections.Generic.List<RecommendRole>();
    [global::ProtoBuf.ProtoMember(1, Name=@"closRoles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RecommendRole> closRoles
    {
      get { return _closRoles; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendRemoveChatRoleNtf")]
  public class CmdFriendRemoveChatRoleNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// CmdFriendRemoveChatRoleNtf, CmdFriendRemoveReq and CmdFriendRemoveRes all hold just an
    /// optional ulong roleId at tag 1. The bytes of one decode cleanly as any of the others.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendRemoveReq")]
  public class CmdFriendRemoveReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An unset roleId sends no tag 1, so a reader's roleId getter returns 0. Check roleIdSpecified
    /// before treating 0 as a real id.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendRemoveRes")]
  public class CmdFriendRemoveRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Kept independent from the request type: setting this roleId does not touch any other message
    /// instance.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdFriendUpdateNtf")]
  public class CmdFriendUpdateNtf : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    /// <summary>
    /// bool? lets a reader tell an explicit false (10 00) from no online tag. Only onlineSpecified
    /// shows which one arrived.
    /// </summary>
    private bool? _online;
    private uint? _level;
    private byte[] _name = null;
    private int? _headIcon;
    private int? _viplevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool online
    {
      get { return _online ?? default(bool); }
      set { _online = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool onlineSpecified {
      get { return _online != null; }
      set {
        // onlineSpecified = true on an absent field stores false and makes tag 2 be written.
        // onlineSpecified = false drops the stored value.
        if (value == (_online == null))
          _online = value ? this.online : (bool?)null;    
      }
    }
    private bool ShouldSerializeonline() { return onlineSpecified; }
    private void Resetonline() { onlineSpecified = false; }

    /// <summary>
    /// level is unsigned at tag 3, key 18, so it covers 0 to 4294967295 with no sign handling.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        if (value == (_level == null))
          _level = value ? this.level : (uint?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// name moves to tag 4 here, key 22, unlike CmdFriendAddReq where it is tag 2. Copying raw
    /// bytes between the two types would misplace it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return name != null; }
      set {
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// headIcon is a signed int with TwosComplement. A negative value is sign-extended to 64 bits
    /// and takes ten bytes on the wire, while non-negative values cost the same as a uint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon ?? default(int); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified {
      get { return _headIcon != null; }
      set {
        if (value == (_headIcon == null))
          _headIcon = value ? this.headIcon : (int?)null;    
      }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    /// <summary>
    /// viplevel at tag 6, key 30, follows the same signed rule: viplevel = 3 sends 30 03, and -1
    /// sends 30 followed by ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int viplevel
    {
      get { return _viplevel ?? default(int); }
      set { _viplevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool viplevelSpecified {
      get { return _viplevel != null; }
      set {
        if (value == (_viplevel == null))
          _viplevel = value ? this.viplevel : (int?)null;    
      }
    }
    private bool ShouldSerializeviplevel() { return viplevelSpecified; }
    private void Resetviplevel() { viplevelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendChat")]
  public class FriendChat : global::ProtoBuf.IExtensible {
    private byte[] _voiceName = null;
    private uint? _charType;
    private ulong? _from;
    private byte[] _text = null;
    private uint? _time;
    private byte[] _content = null;
    private ulong? _to;
    private uint? _voiceTime;
    /// <summary>
    /// voiceName at tag 1, key 0A, is a byte array. Null omits it, while an empty array is written
    /// as 0A 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"voiceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] voiceName
    {
      get { return _voiceName; }
      set { _voiceName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool voiceNameSpecified {
      get { return voiceName != null; }
      set {
        if (value == (voiceName == null))
          voiceName = value ? this.voiceName : (byte[])null;    
      }
    }
    private bool ShouldSerializevoiceName() { return voiceNameSpecified; }
    private void ResetvoiceName() { voiceNameSpecified = false; }

    /// <summary>
    /// charType is an unsigned varint at tag 2. This class gives no meaning to its values and does
    /// not check their range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"charType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint charType
    {
      get { return _charType ?? default(uint); }
      set { _charType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool charTypeSpecified {
      get { return _charType != null; }
      set {
        if (value == (_charType == null))
          _charType = value ? this.charType : (uint?)null;    
      }
    }
    private bool ShouldSerializecharType() { return charTypeSpecified; }
    private void ResetcharType() { charTypeSpecified = false; }

    /// <summary>
    /// from and to are ulong ids at tags 3 and 7, keys 18 and 38. Both read as 0 when absent, so
    /// fromSpecified and toSpecified decide whether an id was sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong from
    {
      get { return _from ?? default(ulong); }
      set { _from = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fromSpecified {
      get { return _from != null; }
      set {
        if (value == (_from == null))
          _from = value ? this.from : (ulong?)null;    
      }
    }
    private bool ShouldSerializefrom() { return fromSpecified; }
    private void Resetfrom() { fromSpecified = false; }

    /// <summary>
    /// text and content are separate byte arrays at tags 4 and 6. Either, both or neither may be
    /// set, since nothing here ties them together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] text
    {
      get { return _text; }
      set { _text = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool textSpecified {
      get { return text != null; }
      set {
        if (value == (text == null))
          text = value ? this.text : (byte[])null;    
      }
    }
    private bool ShouldSerializetext() { return textSpecified; }
    private void Resettext() { textSpecified = false; }

    /// <summary>
    /// time is a uint at tag 5, key 28, so it holds 0 to 4294967295 and takes at most five varint
    /// bytes. Its unit is not defined in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      get { return _time ?? default(uint); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified {
      get { return _time != null; }
      set {
        if (value == (_time == null))
          _time = value ? this.time : (uint?)null;    
      }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] content
    {
      get { return _content; }
      set { _content = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contentSpecified {
      get { return content != null; }
      set {
        if (value == (content == null))
          content = value ? this.content : (byte[])null;    
      }
    }
    private bool ShouldSerializecontent() { return contentSpecified; }
    private void Resetcontent() { contentSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong to
    {
      get { return _to ?? default(ulong); }
      set { _to = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool toSpecified {
      get { return _to != null; }
      set {
        if (value == (_to == null))
          _to = value ? this.to : (ulong?)null;    
      }
    }
    private bool ShouldSerializeto() { return toSpecified; }
    private void Resetto() { toSpecified = false; }

    /// <summary>
    /// voiceTime at tag 8, key 40, is independent of voiceName. Setting one does not set or clear
    /// the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"voiceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint voiceTime
    {
      get { return _voiceTime ?? default(uint); }
      set { _voiceTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool voiceTimeSpecified {
      get { return _voiceTime != null; }
      set {
        if (value == (_voiceTime == null))
          _voiceTime = value ? this.voiceTime : (uint?)null;    
      }
    }
    private bool ShouldSerializevoiceTime() { return voiceTimeSpecified; }
    private void ResetvoiceTime() { voiceTimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendRequest")]
  public class FriendRequest : global::ProtoBuf.IExtensible {
    private byte[] _name = null;
    private uint? _occupation;
    /// <summary>
    /// Signed like headIcon in CmdFriendUpdateNtf, so a negative value costs ten bytes under
    /// TwosComplement.
    /// </summary>
    private int? _headIcon;
    private ulong? _roleId;
    private byte[] _guildName = null;
    private uint? _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return name != null; }
      set {
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation ?? default(uint); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set {
        if (value == (_occupation == null))
          _occupation = value ? this.occupation : (uint?)null;    
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon ?? default(int); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified {
      get { return _headIcon != null; }
      set {
        if (value == (_headIcon == null))
          _headIcon = value ? this.headIcon : (int?)null;    
      }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// null and an empty array are distinct here. null omits tag 5, while an empty array sends 2A
    /// 00 and reports guildNameSpecified as true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified {
      get { return guildName != null; }
      set {
        if (value == (guildName == null))
          guildName = value ? this.guildName : (byte[])null;    
      }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    /// <summary>
    /// level is tag 6 in this record, key 30, but tag 5 in RecommendRole and tag 3 in
    /// CmdFriendUpdateNtf.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        if (value == (_level == null))
          _level = value ? this.level : (uint?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecommendRole")]
  public class RecommendRole : global::ProtoBuf.IExtensible {
    private uint? _occupation;
    private ulong? _roleId;
    /// <summary>
    /// Spelled headicon here but headIcon in FriendRequest and CmdFriendUpdateNtf. Only tag 3
    /// matters on the wire, but code that copies between types must use each spelling as it stands.
    /// </summary>
    private int? _headicon;
    private byte[] _name = null;
    private uint? _level;
    private byte[] _guildName = null;
    private bool? _hasReq;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation ?? default(uint); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set {
        if (value == (_occupation == null))
          _occupation = value ? this.occupation : (uint?)null;    
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headicon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headicon
    {
      get { return _headicon ?? default(int); }
      set { _headicon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headiconSpecified {
      get { return _headicon != null; }
      set {
        if (value == (_headicon == null))
          _headicon = value ? this.headicon : (int?)null;    
      }
    }
    private bool ShouldSerializeheadicon() { return headiconSpecified; }
    private void Resetheadicon() { headiconSpecified = false; }

    /// <summary>
    /// name at tag 4, key 22. A null name is left out, and setting nameSpecified to true does not
    /// create an array.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return name != null; }
      set {
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        if (value == (_level == null))
          _level = value ? this.level : (uint?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// guildName at tag 6, key 32, as raw bytes. It is returned without copying, so edits to the
    /// returned array change this record.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified {
      get { return guildName != null; }
      set {
        if (value == (guildName == null))
          guildName = value ? this.guildName : (byte[])null;    
      }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    /// <summary>
    /// hasReq is a bool at tag 7, key 38. An explicit false (38 00) and an absent tag both read as
    /// false through the getter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hasReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasReq
    {
      get { return _hasReq ?? default(bool); }
      set { _hasReq = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hasReqSpecified {
      get { return _hasReq != null; }
      set {
        // Setting hasReqSpecified to true on an absent field stores false so that tag 7 is sent.
        // Setting it to false removes any value held.
        if (value == (_hasReq == null))
          _hasReq = value ? this.hasReq : (bool?)null;    
      }
    }
    private bool ShouldSerializehasReq() { return hasReqSpecified; }
    private void ResethasReq() { hasReqSpecified = false; }

    /// <summary>
    /// Keeps undeclared tags read into this record, so a RecommendRole decoded and sent on again
    /// carries them along.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
