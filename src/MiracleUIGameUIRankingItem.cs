/*
 * One ranking row. On first use it finds its labels, head sprite and slider under its own
 * transform. It then shows a member's damage, name, occupation head icon and share of the total,
 * both as a rounded percentage and as a slider fill. The two SetData overloads do this for two
 * different message types.
 */
using UnityEngine;

using Proto;

public class MiracleUIGameUIRankingItem : MonoBehaviour
{
    public bool isInit=false;
    public UILabel label_Num;
    public UISprite sprite_HeadShow;

    public UILabel label_PlayerName;
    public UILabel label_Percent;
    public UISlider slider_Percent;

    /// <summary>
    /// Lazy lookup guarded by isInit, so SetData works however many times it is called. These child
    /// paths must exist under the row.
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Transform trans = transform;
        sprite_HeadShow = trans.FindChild("HeadShow").GetComponent<UISprite>();
        label_Num = trans.FindChild("Label_Hurt/Label_Num").GetComponent<UILabel>();
        label_PlayerName = trans.FindChild("Label_PlayerName").GetComponent<UILabel>();
        label_Percent = trans.FindChild("Label_Hurt/Label_Percent").GetComponent<UILabel>();
        slider_Percent = trans.FindChild("Slider").GetComponent<UISlider>();

    }

    public void SetData(InstanceDmg item, ulong totalhurt)
    {
        Init();

        label_Num.text = item.damage.ToString();
        label_PlayerName.text = Singleton<ToolHelper>.Instance.ConvertByteToString(item.roleName);

        // The head icon comes from the occupation table. An unknown key clears the sprite, so a
        // reused row does not keep the previous member's icon.
        int key = (int)(item.occupation);
        if (InfoMgr<OccupationInfo>.Instance.InfoDic.ContainsKey(key))
        {
            sprite_HeadShow.spriteName=InfoMgr<OccupationInfo>.Instance.InfoDic[key].headIcon;
        }
        else
        {
            sprite_HeadShow.spriteName = string.Empty;
        }

        // totalhurt is unsigned, so this branch means a total of zero. It shows 0% and an empty
        // slider instead of dividing.
        if (totalhurt <= 0)
        {
            label_Percent.text = string.Format("{0}{1}", "0", "%");
            slider_Percent.value = 0;
        }
        else
        {
            // Share as a fraction: damage 250 of a total of 1000 gives 0.25, shown as "25%" with
            // the slider at 0.25.
            double temp = (double)((double)item.damage /(double)totalhurt);
            label_Percent.text = string.Format("{0}{1}", Mathf.RoundToInt((float)temp * 100), "%");
            slider_Percent.value = (float)temp;
        }
    }

    public void SetData(Proto.TeamInstanceMemberInfo memberInfo, int totalhurt)
    {
        Init();

        label_Num.text = memberInfo.dmg.ToString();
        label_PlayerName.text = Singleton<ToolHelper>.Instance.ConvertByteToString(memberInfo.roleName);

        int key = (int)memberInfo.occupation;
        if (InfoMgr<OccupationInfo>.Instance.InfoDic.ContainsKey(key))
        {
            sprite_HeadShow.spriteName = InfoMgr<OccupationInfo>.Instance.InfoDic[key].headIcon;
        }
        else
        {
            sprite_HeadShow.spriteName = string.Empty;
        }

        // The total is an int here, so zero or a negative total both show 0%.
        if (totalhurt <= 0)
        {
            label_Percent.text = string.Format("{0}{1}", "0", "%");
            slider_Percent.value = 0;
        }
        else
        {
            // Done in float: dmg 30 of a total of 120 gives 0.25, shown as "25%".
            label_Percent.text = string.Format("{0}{1}", Mathf.RoundToInt((float)memberInfo.dmg * 1f / totalhurt * 100), "%");
            slider_Percent.value = (float)memberInfo.dmg / (totalhurt);
        }
    }
}
