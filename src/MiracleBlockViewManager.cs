/*
 * Builds a list of block rules from the BlockViewInfo config and uses it to decide whether a UI
 * type may open on the hero's current map. The constructor fills the list once, and
 * ResetDictionary clears and rebuilds it, skipping rows whose isWork is zero. IsOpenViewInMap uses
 * the first rule whose maps contain the current map id. It blocks or allows the UI type by that
 * rule's type and shows error tip 5855 when it blocks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using enum2int;
using System.Linq;

public class MiracleBlockViewManager : Singleton<MiracleBlockViewManager> {

	// Use this for initialization
	public MiracleBlockViewManager () {
		ResetDictionary ();
	}

	public void ResetDictionary()
	{
		list_BlockViewInfo.Clear ();
        
		foreach(var item in InfoMgr<BlockViewInfo>.Instance.InfoDic.Values)
		{
			if (!Convert.ToBoolean (item.isWork))
				continue;
			
			// Both maps and parameter are '#'-separated integer lists; for example "3#7" becomes
			// map ids 3 and 7.
			var tmp = item.maps.Split ('#').ToList ();
			var tmp_2 = item.parameter.Split ('#').ToList ();

			var tmp_stBlockViewInfo = new stBlockViewInfo ();
			tmp_stBlockViewInfo.id = item.id;
			tmp_stBlockViewInfo.maps = tmp.Select (q => Convert.ToInt32 (q)).ToList ();
			tmp_stBlockViewInfo.type = item.type;
			tmp_stBlockViewInfo.viewID = tmp_2.Select (q => (MiracleEnumType.UIType)Convert.ToInt32(q)).ToList();

			list_BlockViewInfo.Add (tmp_stBlockViewInfo);
		}
	}

	public List<stBlockViewInfo> list_BlockViewInfo = new  List<stBlockViewInfo>();

	public class stBlockViewInfo
	{
		public int id;
		public int type;
		public List<int> maps = new List<int>();
		public List<MiracleEnumType.UIType> viewID = new List<MiracleEnumType.UIType>();

	}

	public bool IsOpenViewInMap(MiracleEnumType.UIType showType)
	{
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
			return true;
			
		var curMapId = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;

		stBlockViewInfo tmp_stBlockViewInfo = null;

		for(int i=0; i< list_BlockViewInfo.Count; i++)
		{
			tmp_stBlockViewInfo = list_BlockViewInfo[i];
			
			if (tmp_stBlockViewInfo.maps.Contains (curMapId)) 
			{
				// Type 0 blocks the listed UI types and any other type allows only the listed
				// ones; for example, type 0 with viewID [5] blocks type 5 and lets type 6 open.
				var bl = Convert.ToBoolean (tmp_stBlockViewInfo.type) == false ? !tmp_stBlockViewInfo.viewID.Contains (showType) : tmp_stBlockViewInfo.viewID.Contains (showType);

				if (!bl)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5855), true, false);
				}
				return bl;
			}
		}
		// A map that no rule covers allows every UI type.
		return true;
	}
}
