using System.Collections.Generic;
using Proto;

/// <summary>
/// What the server tells of another player when the hero looks at him (CmdMapOtherInfoRes): his
/// attributes, body equipment, wing, horse and pet, with the attributes of each body position.
/// </summary>
public class MiracleNetRoleInfo
{
	public ulong roleID;
	public string name;
	public string guildName;
	public bool online;
	/// <summary>
	/// 职业
	/// </summary>
	public uint occp;
	public int horseSkinId;
	/// <summary>
	/// 当前时装ID
	/// </summary>
	public int fashionID;
	/// <summary>
	/// 服务器发来的原始数据
	/// </summary>
	public CmdMapOtherInfoRes data;
	public OtherRoleAttr attr;
	public List<OtherRoleBody> bodyinfo = new List<OtherRoleBody>();
	public OtherRoleWingData wing;
	public OtherRoleHorseData horse;
	public OtherRolePetData pet;
	/// <summary>
	/// 身体部位 -> 基础属性（属性类型 -> 值）
	/// </summary>
	public Dictionary<uint, Dictionary<uint, uint>> baseAttrs = new Dictionary<uint, Dictionary<uint, uint>>();
	/// <summary>
	/// 身体部位 -> 卓越属性
	/// </summary>
	public Dictionary<uint, Dictionary<uint, uint>> extAttrs = new Dictionary<uint, Dictionary<uint, uint>>();
	/// <summary>
	/// 身体部位 -> 幸运属性
	/// </summary>
	public Dictionary<uint, Dictionary<uint, uint>> luckAttrs = new Dictionary<uint, Dictionary<uint, uint>>();

	public void Data2MiracleRole(CmdMapOtherInfoRes res)
	{
		this.data = res;
		this.roleID = res.roleId;
		this.name = Singleton<ToolHelper>.Instance.ConvertByteToString(res.roleName);
		this.guildName = Singleton<ToolHelper>.Instance.ConvertByteToString(res.guildName);
		this.online = res.online;
		this.occp = res.occ;
		this.horseSkinId = res.horseSkinId;
		this.fashionID = (int)res.fashionid;
		this.attr = res.attr;
		this.bodyinfo = res.body;
		this.wing = res.wing;
		this.horse = res.horse;
		this.pet = res.pet;
		this.baseAttrs.Clear();
		this.extAttrs.Clear();
		this.luckAttrs.Clear();
		uint level = this.attr != null ? this.attr.level : 1;
		for (int i = 0; i < this.bodyinfo.Count; i++)
		{
			OtherRoleBody body = this.bodyinfo[i];
			Dictionary<uint, uint> baseAttr = new Dictionary<uint, uint>();
			Dictionary<uint, uint> extAttr = new Dictionary<uint, uint>();
			Dictionary<uint, uint> luckAttr = new Dictionary<uint, uint>();
			if (body.equip != null)
			{
				EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(body.equip.infoId);
				ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(body.equip.infoId);
				if (equip != null)
				{
					baseAttr = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(equip);
					// Attribute rows are keyed by equip position * 100 + quality colour.
					EquipAttrInfo attrInfo = InfoMgr<EquipAttrInfo>.Instance.GetInfo(equip.position * 100 + (item != null ? item.color : 0));
					if (attrInfo != null)
					{
						extAttr = Singleton<ToolHelper>.Instance.GetEquipExtAttr(attrInfo, level);
						luckAttr = Singleton<ToolHelper>.Instance.GetEquipLucklyAttr(attrInfo);
					}
				}
			}
			this.baseAttrs[body.bodyPos] = baseAttr;
			this.extAttrs[body.bodyPos] = extAttr;
			this.luckAttrs[body.bodyPos] = luckAttr;
		}
	}

	/// <summary>
	/// 翅膀的属性值（他人的翅膀只知道表ID和强化等级）
	/// </summary>
	public int GetWingAttrValueByAttrID(int attrId)
	{
		if (this.wing == null)
		{
			return 0;
		}
		WingInfo info = InfoMgr<WingInfo>.Instance.GetInfo((int)this.wing.id);
		return MiracleWingInfo.GetAttrValue(info, attrId, this.wing.level, null);
	}

	/// <summary>
	/// 翅膀的战斗力
	/// </summary>
	public int CalCulateEquipPower()
	{
		if (this.wing == null)
		{
			return 0;
		}
		WingInfo info = InfoMgr<WingInfo>.Instance.GetInfo((int)this.wing.id);
		return MiracleWingInfo.GetPower(info, this.wing.level, 0);
	}
}
