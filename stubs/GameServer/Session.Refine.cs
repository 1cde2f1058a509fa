// Stand-in of the game's world and game servers: the refine of a piece's excellent attributes, for a sacrifice from
// the bag and coin.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>
		/// The worn or bag piece the request names refined for the bag sacrifice it names (one of EquipBaseInfo.extRefineCostId)
		/// and the coin of its level (EquipRefineInfo.extCostCoin): each of its excellent attributes (EquipAttrInfo of its
		/// position and colour, or what earlier refines made them) gains its EquipExtRefineUpInfo.addValue, up to its most
		/// (EquipBaseInfo.excellentStr); the sacrifice taken, the answer carries the new values and what each gained. Nothing
		/// changes when the piece or the sacrifice is missing or the coin is too little.
		/// </summary>
		[Answers((int)CmdEnhance.CmdEnhance_ExtAttrRefineReq)]
		private void ExtAttrRefine(CmdEnhanceExtAttrRefineReq req)
		{
			CmdEnhanceExtAttrRefineRes res = new CmdEnhanceExtAttrRefineRes();
			Item changed;
			lock (this.State)
			{
				Item item = null;
				if (req.isBodyItem == 0)
				{
					item = this.BagItem(req.pos, req.itemId);
				}
				else if (!this.State.Body.TryGetValue(req.pos, out item) || item.itemId != req.itemId)
				{
					item = null;
				}
				Item cost = this.BagItem(req.costPos, req.costItemId);
				EquipBaseInfo equip = null;
				ItemInfo info = null;
				EquipAttrInfo attrs = null;
				EquipRefineInfo refine = null;
				if (item == null || cost == null || cost == item || !this.world.Table<EquipBaseInfo>().TryGetValue(item.infoId, out equip)
					|| Array.IndexOf(equip.extRefineCostId.Split('#'), cost.infoId.ToString()) < 0
					|| !this.world.Table<ItemInfo>().TryGetValue(item.infoId, out info)
					|| !this.world.Table<EquipAttrInfo>().TryGetValue(equip.position * 100 + info.color, out attrs)
					|| !this.world.Table<EquipRefineInfo>().TryGetValue(equip.equplev, out refine) || !this.ChangeMoney(3, -refine.extCostCoin))
				{
					Console.WriteLine(this.tag + "    (item " + req.itemId + " cannot be refined for " + req.costItemId + ")");
					return;
				}
				SortedDictionary<uint, uint> values;
				if (!this.State.ExtAttrs.TryGetValue(item.itemId, out values))
				{
					values = new SortedDictionary<uint, uint>();
					for (int i = 0; i < attrs.extTypes.Length; i++)
					{
						if (attrs.extTypes[i] != 0)
						{
							values[(uint)attrs.extTypes[i]] = (uint)attrs.extValues[i];
						}
					}
					this.State.ExtAttrs[item.itemId] = values;
				}
				Dictionary<uint, uint> most = new Dictionary<uint, uint>();
				foreach (string entry in equip.excellentStr.Split('|'))
				{
					string[] parts = entry.Split('#');
					if (parts.Length == 3)
					{
						most[uint.Parse(parts[0])] = uint.Parse(parts[2]);
					}
				}
				Dictionary<int, EquipExtRefineUpInfo> up = this.world.Table<EquipExtRefineUpInfo>();
				foreach (uint type in new List<uint>(values.Keys))
				{
					EquipExtRefineUpInfo row;
					uint now = values[type];
					uint top = most.ContainsKey(type) ? most[type] : now;
					values[type] = up.TryGetValue((int)type, out row) ? Math.Min(now + (uint)row.addValue, Math.Max(top, now)) : now;
					res.attrId.Add(type);
					res.attrValue.Add(values[type]);
					res.attrAddValue.Add(values[type] - now);
				}
				changed = TakeFrom(this.State.Bag, cost, 1);
				res.occupation = req.occupation;
				res.pos = req.pos;
				res.itemId = req.itemId;
				res.isBodyItem = req.isBodyItem;
			}
			this.SendItems(new List<Item> { changed }, false);
			this.Send((ushort)CmdEnhance.CmdEnhance_ExtAttrRefineRes, res);
		}
	}
}
