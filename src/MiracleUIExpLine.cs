/*
 * Keeps an experience bar and its two labels in step with the hero's experience, refreshing on
 * enable and on each MiracleUpdateExpEvt while enabled. The fill ratio is exp divided by the next
 * level's requirement, or by the current level's requirement when no next level exists. That ratio
 * sets the bar width out of 460 pixels.
 */
using System;
using UnityEngine;
public class MiracleUIExpLine : MonoBehaviour
{
    private UILabel lab_Exp;
    private UILabel lab_ExpPoint;
    private UISprite spt_expLine;
    /// <summary>
    /// Full bar width in pixels.
    /// </summary>
    float expnum = 460f;
    bool isPress = true;
    public void Awake()
    {
        lab_Exp = gameObject.transform.parent.FindChild("expLabel").gameObject.GetComponent<UILabel>();
        lab_ExpPoint = gameObject.transform.parent.FindChild("Label").gameObject.GetComponent<UILabel>();
        spt_expLine = gameObject.transform.parent.FindChild("UI_ExpLine").gameObject.GetComponent<UISprite>();
    }

    public void OnEnable()
    {
        // Refreshes before registering so the bar is correct even if no event arrives.
        UpdateExpData(null, null);
        MiracleEventCenter.Instance.Register<MiracleUpdateExpEvt>(UpdateExpData);
        lab_Exp.gameObject.SetActive(true);
        isPress = true;
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleUpdateExpEvt>(UpdateExpData);
    }

    public void UpdateExpData(object o, MiracleUpdateExpEvt evt)
    {
        double num = 0;
        LevelInfo info = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level + 1);
        if (info != null)
        {
            long levelExp = 0;
            // A non-numeric requirement leaves levelExp at 0, which gives a ratio of 0.
            long.TryParse(info.levelExp, out levelExp);
            num = Singleton<MiracleHero>.Instance.OnLineHeroRole.exp <= 0 || levelExp == 0 ? 0 : (double)Singleton<MiracleHero>.Instance.OnLineHeroRole.exp / (double)levelExp;
            // Any ratio that rounds to 1.00 at two decimals, from 0.995 up to below 1.005, shows
            // the fixed "99.99%". Other ratios use percent format, so exp 450 of 1000 gives 0.45
            // shown as a percent.
            if (Convert.ToDouble(num.ToString("0.00")) != 1)
            {
                lab_ExpPoint.text = Convert.ToDouble(num).ToString("P");
            }
            else
            {
                lab_ExpPoint.text = "99.99%";
            }
            lab_Exp.text = string.Format("{0}/{1}", Singleton<MiracleHero>.Instance.OnLineHeroRole.exp, info.levelExp);
        }
        else
        {
            // Without a next level, the current level's requirement is used, and a reached or
            // exceeded amount shows "Max" with a full bar.
            info = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
            if (info != null)
            {
                long levelExp = 0;
                long.TryParse(info.levelExp, out levelExp);
                num = Singleton<MiracleHero>.Instance.OnLineHeroRole.exp <= 0 || levelExp == 0 ? 0 :(double)Singleton<MiracleHero>.Instance.OnLineHeroRole.exp / (double)levelExp;
                if (Convert.ToDouble(num.ToString("0.00")) != 1 && Convert.ToDouble(num.ToString("0.00")) < 1)
                {
                    lab_ExpPoint.text = Convert.ToDouble(num).ToString("P");
                }
                else
                {
                    if (levelExp > Singleton<MiracleHero>.Instance.OnLineHeroRole.exp)
                    {
                        lab_ExpPoint.text = "99.99%";
                    }
                    else
                    {
                        lab_ExpPoint.text = "Max";
                        num = 1;
                    }
                }
                // Once exp reaches the requirement, the text shows the requirement on both sides,
                // so it never reads above it.
                lab_Exp.text = levelExp > Singleton<MiracleHero>.Instance.OnLineHeroRole.exp ? string.Format("{0}/{1}", Singleton<MiracleHero>.Instance.OnLineHeroRole.exp, info.levelExp) : string.Format("{0}/{1}", info.levelExp, info.levelExp);
            }
            else
            {
                lab_ExpPoint.text = "Max";
                num = 1;
                lab_Exp.text = string.Format("{0}/{1}", "Max", "Max");
            }

        }
        // Width is the ratio times 460, capped at 1 and truncated. A ratio of 0.5 gives 230
        // pixels, and any ratio above 1 gives 460.
        float width = (int)(expnum * (num > 1 ? 1 : num));
        if (width > expnum)
        {
            width = expnum;
        }
        spt_expLine.width = (int)width;
    }
}
