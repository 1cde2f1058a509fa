/*
 * A talent-tree node in the UI that binds its child widgets, shows a talent's level, lock state
 * and skill icon, and can draw one connector line to its follow-up talent. Init finds the children
 * and hooks the icon click, and UpdateTalentTree calls it lazily before filling the node.
 * UpdateAfterTalentInfo reads the follow-up id and node positions from the tree control held by
 * MiracleTalentData, then creates at most one link object per node. Clicks parse a numeric object
 * name and report it to the same tree control.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUITalentTreeItem : MonoBehaviour
{
	/* 
	 * 天赋树节点需要绑定的属性 
	 * 
	 * */

	public UISprite iconSpr;
	public UILabel lvLab;
	public GameObject lockObj; //锁住的物体
	public UISprite selectBgSpr;//选中的背景

	/// <summary>
	/// Set by UpdateTalentTree as lv != 0, so a level of zero shows a gray icon with no level
	/// label.
	/// </summary>
	public bool isActive;//是否已激活（等级不为0）
	public int talentId;//天赋表中的Id
	public int talentSubClass;//天赋表中的subclass，目前是3个值：1、2、3；

	/// <summary>
	/// Index 0 holds the skill id and index 1 the level; UpdateTalentTree uses both to look up the
	/// icon.
	/// </summary>
	public int[] skillData;//天赋技能数据 技能id和技能等级

	/// <summary>
	/// The link object created by UpdateAfterTalentInfo; while it is non-null, later calls create
	/// nothing.
	/// </summary>
	public GameObject go;

	/**初始化赋值*/
	public void Init()
	{
		// Transform.Find returns null for a missing child, so a node without these exact child
		// names fails here.
		iconSpr = transform.Find("ICON").GetComponent<UISprite>();
		//填充一个拖动拦截器
		Singleton<ToolHelper>.Instance.GetComponentNeed<UIDragScrollView>(iconSpr.gameObject);

		lvLab = transform.Find("Num_Count").GetComponent<UILabel>();
		selectBgSpr = transform.Find("Select").GetComponent<UISprite>();
		lockObj = transform.Find("Lock").gameObject;
		UIEventListener.Get(iconSpr.gameObject).onClick = OnClickSelect;
	}
	/**根据天赋的id来创建物体间的连线*/
	public void UpdateAfterTalentInfo(TalentInfo info)
	{
		// Runs only for talents that have a follow-up entry, and only before a link exists.
		if (Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.ContainsKey(info.talentId) && null == go)
		{
			int afterId = Singleton<MiracleTalentData>.Instance.TalentAfterIdDic[info.talentId];

		
			TalentInfo afterInfo =InfoMgr<TalentInfo>.Instance.GetInfo(afterId);
			if (afterInfo == null)
			{
				DebugUtil.Log("cant find afterTalentId " + afterId);
				return;
			}

			//当前的和后续天赋的[行，列]
			int[] curPosNum = {info.posNum / 10, info.posNum % 10};
			int[] afterPosNum = {afterInfo.posNum / 10, afterInfo.posNum % 10};
		
			int width0 = Singleton<MiracleTalentData>.Instance.talentTreeControl.width0;

			Vector3 eulerAgnle = Vector3.zero;
			Vector3 localPos = Vector3.zero;

			//当前天赋在天赋树中的坐标位置
			Vector3 postion = Vector3.zero;
			Vector3 afterPostion = Vector3.zero;
			// Picks the position dictionary by subClass; any other value leaves both positions at
			// zero.
			if (info.subClass == 1)
			{
				postion = Singleton<MiracleTalentData>.Instance.talentTreeControl.talentTreeDic1[info.posNum].gameObject.transform.localPosition;
				afterPostion = Singleton<MiracleTalentData>.Instance.talentTreeControl.talentTreeDic1[afterInfo.posNum].gameObject.transform.localPosition;
			}else if (info.subClass == 2)
			{
				postion = Singleton<MiracleTalentData>.Instance.talentTreeControl.talentTreeDic2[info.posNum].gameObject.transform.localPosition;
				afterPostion = Singleton<MiracleTalentData>.Instance.talentTreeControl.talentTreeDic2[afterInfo.posNum].gameObject.transform.localPosition;
			}else if (info.subClass == 3)
			{
				postion = Singleton<MiracleTalentData>.Instance.talentTreeControl.talentTreeDic3[info.posNum].gameObject.transform.localPosition;
				afterPostion = Singleton<MiracleTalentData>.Instance.talentTreeControl.talentTreeDic3[afterInfo.posNum].gameObject.transform.localPosition;
			}


			int intervalCell = 0;
		
			//同一行
			if (curPosNum [0] == afterPosNum [0])
			{
				if (curPosNum [1] >= afterPosNum [1])
				{
					intervalCell = curPosNum [1] - afterPosNum [1];
				}
				else
				{
					intervalCell = afterPosNum [1] - curPosNum [1];
				}
				float posX = 0f;
				posX = Mathf.Abs (afterPostion.x) + Mathf.Abs (postion.x);
				localPos = new Vector3 (posX / 2f, postion.y , 0f);

				eulerAgnle = new Vector3 (0f, 0f, 90f);

			}else{//同一列
				// Otherwise the link is vertical with no rotation; for y values -100 and -300 it
				// sits at y -200.
				if (curPosNum [0] >= afterPosNum [0])
				{
					intervalCell = curPosNum [0] - afterPosNum [0];
				}
				else
				{
					intervalCell = afterPosNum [0] - curPosNum [0];
				}
				float posY = 0f;
				posY = Mathf.Abs (afterPostion.y) + Mathf.Abs (postion.y);
				localPos = new Vector3 (postion.x, -posY / 2f, 0f);
			}

		
			// A gap of 2, 3 or 4 cells picks width1, width2 or width3; any other gap keeps width0.
			if (intervalCell == 2)
			{
				width0 = Singleton<MiracleTalentData>.Instance.talentTreeControl.width1;
			}else if (intervalCell == 3)
			{
				width0 = Singleton<MiracleTalentData>.Instance.talentTreeControl.width2;

			}else if (intervalCell == 4)
			{
				width0 = Singleton<MiracleTalentData>.Instance.talentTreeControl.width3;

			}
		
			if (null == go)
			{
				var temp = MiracleResourceManager.Instance.Instantiate (Singleton<MiracleTalentData>.Instance.talentTreeControl.linkAObj, "UI_TalentWidthItem");
			

				// If the node's transform compares as null, the new instance is destroyed and go
				// stays null.
				if(null == transform)
				{
					GameObject.Destroy(temp);
					return;
				}

				go = temp;

				// Parenting to the node's own parent puts localPos in the same space as the node
				// positions read above.
				go.transform.parent = this.transform.parent;
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = localPos;
				go.transform.localEulerAngles = eulerAgnle;

				var sprTemp = go.GetComponent<UISprite> ();
				sprTemp.height = width0;


				// The child sprite gets the same length as the outer sprite.
				sprTemp = go.transform.Find ("GameObject").GetComponent<UISprite> ();
				sprTemp.height = width0;
			}


		}
	
	}
	/*
	 * 根据天赋信息和等级来更新数据
	 * */
	public void UpdateTalentTree(TalentInfo info,uint lv)
	{
		if(null == iconSpr)
		{
			Init();
		}
		
		this.talentId = info.id;
		this.talentSubClass = info.subClass;
        this.skillData = new int[]{info.skillID,info.level};

        this.isActive = (lv != 0);

        ControlGameObjShow(lvLab.gameObject,isActive);//显示或不显示天赋经验界面
        // The lock object is always hidden here, whatever the level.
        ControlGameObjShow(lockObj, false);//显示或不显示天赋锁界面
        if (isActive)
		{
			iconSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(iconSpr.atlas);
			lvLab.text = lv.ToString();

            // The label turns green only when lv equals MaxTalentLv.
            lvLab.color = (lv == Singleton<MiracleTalentData>.Instance.MaxTalentLv) ? Color.green : Color.white;


		}else{
			iconSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(iconSpr.atlas);
		}

		//根据技能id和等级找到相应的图片icon
		SkillStrongInfo skillStrongInfo = null;
		// A linear scan that keeps the first entry matching both skill id and level; with no
		// match, the icon keeps its old sprite.
		foreach (KeyValuePair<int,SkillStrongInfo> item in InfoMgr<SkillStrongInfo>.Instance.InfoDic)
		{
			if (item.Value.skillId == skillData[0] && item.Value.level == skillData[1])
			{
				skillStrongInfo = item.Value;
				break;
			}
		}
		if (skillStrongInfo != null)
		{
			iconSpr.spriteName = skillStrongInfo.skillIcon;

		}else{
			DebugUtil.Log ("cant find SkillStrongInfo  === " + skillData [0]);
		}
	}
	/**控制显示或隐藏物体*/
	public void ControlGameObjShow(GameObject go,bool isSHow)
	{
		// SetActive is called only when the state actually changes.
		if (go.activeSelf != isSHow)
		{
			go.SetActive(isSHow);
		}

	}
	/**点击天赋技能图标回调*/
	public void OnClickSelect(GameObject go)
	{
		int selectId = 0;
		if (null != go)
		{
			// The icon's parent is the node, so both branches parse the node's name; int.Parse
			// throws on a non-numeric name.
			selectId = int.Parse(go.gameObject.transform.parent.name);
		}else{
			selectId = int.Parse(this.transform.name);
		}
		//选中后展示的详情信息id
		Singleton<MiracleTalentData>.Instance.talentTreeControl.OnClickGetSelectID(selectId,selectBgSpr.gameObject, this.talentSubClass);
	}
}
