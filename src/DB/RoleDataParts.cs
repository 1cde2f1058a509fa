/*
 * Declares the protobuf-net contracts of the DB namespace. Most carry no ProtoMember at all, so
 * any fields a stream holds for them are unknown to protobuf-net and go into each instance's
 * extensionObject through IExtensible, to be written back unchanged when the instance is
 * serialized again. GodEquip is the one type here with mapped fields: three repeated lists and an
 * optional sub-message, all of types from the Proto namespace, alongside the same extension store
 * for any other field numbers.
 */
namespace DB {
  /// <summary>
  /// ProtoContract Name is the message name protobuf-net uses for the type, for example in a
  /// generated schema; because it is given explicitly, renaming the class alone leaves the contract
  /// name unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementData")]
  public class AchievementData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This is null until data arrives: protobuf-net stores unknown fields here while reading, and
    /// a caller passing createIfMissing true creates the store on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so the method is reachable only through an IExtensible reference.
    /// Extensible.GetExtensionObject returns the stored extension, and it creates and stores a new
    /// one in the ref field when createIfMissing is true and the field is null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// With no ProtoMember, an ActiveData holding no extension data serializes to zero bytes, and
  /// zero bytes read back as an instance whose extensionObject is null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActiveData")]
  public class ActiveData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// System.Serializable also opens the type to .NET runtime serialization, a separate path from
  /// protobuf-net, and that path includes the private extensionObject field in what it writes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BodySuit")]
  public class BodySuit : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Giving this type a ProtoMember with a field number the stored data already uses makes
  /// protobuf-net read that field into the member instead of keeping it in extensionObject.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBActivity")]
  public class DBActivity : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Each instance owns its own extension store, so unknown fields read into one EquipRebuild never
  /// appear on another.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipRebuild")]
  public class EquipRebuild : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Because nothing is mapped, an ExpBallData stays opaque after a read: no value from the stream
  /// is exposed as a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExpBallData")]
  public class ExpBallData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its kept fields can be read back only through protobuf-net's Extensible helpers, such as
  /// GetValue with a field number, since the class exposes no property for them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendsLastChat")]
  public class FriendsLastChat : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HolyVesselData")]
  public class HolyVesselData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Serializing an ItemBag built in code, rather than read from a stream, writes nothing, because
  /// its extensionObject is still null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemBag")]
  public class ItemBag : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemBody")]
  public class ItemBody : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Extensible.AppendValue can add a field by number to a LevelGift's extension store; the store
  /// is created through GetExtensionObject with createIfMissing true.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelGift")]
  public class LevelGift : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field numbers kept for a MapData are scoped to this message, so the same number in another
  /// contract here can carry something else.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapData")]
  public class MapData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterPokedexDataInfo")]
  public class MonsterPokedexDataInfo : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OnlineReward")]
  public class OnlineReward : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqFriendData")]
  public class ReqFriendData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleAuctionData")]
  public class RoleAuctionData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleEnemyList")]
  public class RoleEnemyList : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleGuildCaravan")]
  public class RoleGuildCaravan : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleGuildEquipMaking")]
  public class RoleGuildEquipMaking : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleGuildSkillData")]
  public class RoleGuildSkillData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleHeadIcon")]
  public class RoleHeadIcon : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleHorseData")]
  public class RoleHorseData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleLoginData")]
  public class RoleLoginData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Merging a second stream into the same RoleMail appends that stream's fields to the existing
  /// extension store, so a field sent twice is kept twice.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleMail")]
  public class RoleMail : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RolePassiveSkill")]
  public class RolePassiveSkill : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleRedPacketData")]
  public class RoleRedPacketData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleRelive")]
  public class RoleRelive : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleRuneData")]
  public class RoleRuneData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleSevenAchieve")]
  public class RoleSevenAchieve : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleShield")]
  public class RoleShield : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Extensible.GetValue, given a field number and a type, reads a value back out of a RoleShop's
  /// extension store and returns the type's default when the field is absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleShop")]
  public class RoleShop : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// GetLength on the returned store gives the byte count of the fields kept for the instance; a
  /// fresh instance has no store to ask.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleSkill")]
  public class RoleSkill : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleStory")]
  public class RoleStory : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleTalentData")]
  public class RoleTalentData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleTempItemData")]
  public class RoleTempItemData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleTitle")]
  public class RoleTitle : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleUniqueBossData")]
  public class RoleUniqueBossData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleWorldBoss")]
  public class RoleWorldBoss : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its encoded size equals the size of its kept unknown fields, because no mapped field adds to
  /// it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleWorldRankData")]
  public class RoleWorldRankData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A caller that reads extension data with createIfMissing false must allow for null, which is
  /// what a new SpiritData returns.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpiritData")]
  public class SpiritData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VipDailyGift")]
  public class VipDailyGift : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RolePointAttr")]
  public class RolePointAttr : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillComentData")]
  public class SkillComentData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Maps four fields of Proto types: numbers 1 to 3 are repeated lists and number 4 is an optional
  /// single sub-message. Any other field number in the data goes to extensionObject.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GodEquip")]
  public class GodEquip : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The lists are readonly and created with the object, so they are never null; protobuf-net
    /// fills them through the getters and adds each element in stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.GodEquipItem> _equipItems = new global::System.Collections.Generic.List<global::Proto.GodEquipItem>();
    /// <summary>
    /// actAttrs and backupAttrs share one element type, so only their field numbers, 2 and 3, tell
    /// them apart in the data; swapping the numbers would swap what each list receives.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.GodEquipActivateAttr> _actAttrs = new global::System.Collections.Generic.List<global::Proto.GodEquipActivateAttr>();
    private readonly global::System.Collections.Generic.List<global::Proto.GodEquipActivateAttr> _backupAttrs = new global::System.Collections.Generic.List<global::Proto.GodEquipActivateAttr>();
    /// <summary>
    /// Null means no suit attribute: with DefaultValue(null) and IsRequired false, protobuf-net
    /// skips writing field 4 while the value is null and leaves it null when the data has none.
    /// </summary>
    private global::Proto.GodEquipActivateAttr _suitAttr = null;
    /// <summary>
    /// DataFormat.Default writes each GodEquipItem as a length-prefixed embedded message; an empty
    /// list writes no entries at all, so empty and absent read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"equipItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.GodEquipItem> equipItems
    {
      // Get-only, so the list itself cannot be replaced; reading a second stream into the same
      // GodEquip appends to the existing items instead of replacing them.
      get { return _equipItems; }
    }

    /// <summary>
    /// Element order is kept, so index i in actAttrs refers to the same attribute before and after
    /// a round trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"actAttrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.GodEquipActivateAttr> actAttrs
    {
      get { return _actAttrs; }
    }

    /// <summary>
    /// This list is filled independently of actAttrs; nothing here copies one list into the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"backupAttrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.GodEquipActivateAttr> backupAttrs
    {
      get { return _backupAttrs; }
    }

    /// <summary>
    /// When data is read into a GodEquip that already has a suitAttr, protobuf-net merges the
    /// incoming message into that object instead of creating a new one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"suitAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Proto.GodEquipActivateAttr suitAttr
    {
      get { return _suitAttr; }
      // Setting null drops field 4 from the next write; a non-null value is written even when all
      // of its own fields hold defaults.
      set { _suitAttr = value; }
    }

    /// <summary>
    /// Holds any field other than 1 to 4 that the data carries, so such fields survive a read and a
    /// write through this type.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// protobuf-net creates an instance through the parameterless constructor the compiler supplies,
  /// then puts the stream's fields into extensionObject.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemAuctionData")]
  public class GuildMemAuctionData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
