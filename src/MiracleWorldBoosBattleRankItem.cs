/*
 * Binds one row of a world boss damage ranking. Init looks up the child labels and the slider
 * once, and the setters then write rank, name and damage share into them, so Init must run before
 * any setter.
 */
using UnityEngine;

public class MiracleWorldBoosBattleRankItem : MonoBehaviour
{
    private UILabel m_rankLabel;
    private UILabel m_nameLabel;
    private UILabel m_dmgPercentLabel;
    private UISlider m_dmgPercentSlider;

    private bool isInit = false;


    public void Init()
    {

        if (isInit) return;


        Transform selfTrans = transform;
        m_rankLabel = selfTrans.FindChild("Label_Rank").GetComponent<UILabel>();
        m_nameLabel = selfTrans.FindChild("Label_Name").GetComponent<UILabel>();
        m_dmgPercentLabel = selfTrans.FindChild("Frame/Label").GetComponent<UILabel>();
        m_dmgPercentSlider = selfTrans.FindChild("Frame").GetComponent<UISlider>();

        isInit = true;
    }


    public void SetRankLabel(string text)
    {

        m_rankLabel.text = text;
    }

    public void SetNameLabel(string text)
    {

        m_nameLabel.text = text;
    }


    public void SetPercentLabel(float percent)
    {
        m_dmgPercentSlider.value = percent;
        // percent is a 0–1 fraction. For example, 0.1234 sets the slider to 0.1234 and shows
        // "12.34%".
        m_dmgPercentLabel.text = (percent * 100).ToString("f2") + "%";

    }

}
