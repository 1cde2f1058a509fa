/*
 * Shows one building entry in the upgrade panel. InitInfo caches the child widgets on first use
 * and fills in the name, the level out of the maximum and the upgrade tip. OnClickSelect switches
 * the highlight sprite.
 */
using UnityEngine;

public class MiracleUIAllienceBaseBuildingLevelUpItem : MonoBehaviour {

	//逻辑
	UILabel nameLab;
	UILabel levelLab;
	
	UISprite selectBgSpr;
	private GameObject canLvUpTips;//等级提示
	public void InitInfo( int buildingID, int level)
	{
		Transform _tf = transform;
		// The highlight sprite is the marker for first setup, and it starts disabled. The upgrade
		// tip is looked up in the same block.
		if (null == selectBgSpr)
		{
			selectBgSpr = _tf.Find("HouseBrightBG").GetComponent<UISprite>();
			selectBgSpr.enabled = false;
			canLvUpTips = _tf.Find("CanLvUpTips").gameObject;
		}
		if (null == nameLab)
		{
			nameLab = _tf.Find("Label_HouseName").GetComponent<UILabel>();
		}
		if (null == levelLab)
		{
			levelLab =  _tf.Find("Label_HouseLv/Label_HouseLvNum").GetComponent<UILabel>();
		}
		GuildBuildingInfo info = InfoMgr<GuildBuildingInfo>.Instance.GetInfo(buildingID);
		nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.nameid);
		levelLab.text = level.ToString() + "/" + info.maxLevel;

		// A building whose config id is 3 hides its entry and leaves the tip unchanged.
		if (info.id == 3)
		{
			gameObject.SetActive(false);
			return;
		}
        //是否有足够的资金可以升级
        bool isShowCanLvUpTips = Singleton<MiracleAllienceData>.Instance.IsMoneyEnoughByBuildingID(buildingID);
        if (null != canLvUpTips)
        {
            canLvUpTips.SetActive(isShowCanLvUpTips);
        }
	}
	
	public void OnClickSelect(bool isEnable)
	{
		// The highlight does not change until InitInfo has cached the sprite.
		if (null != selectBgSpr)
		{
			if ((isEnable && !selectBgSpr.enabled) || (!isEnable && selectBgSpr.enabled))
			{
				selectBgSpr.enabled = isEnable;
			}
		}
	}
}
