/*
 * One pooled buff icon in MiracleUIBuff's grid. Init caches the child widgets and styles the layer
 * label, and SetStateGroupData fills the icon and description from a state group. While the item
 * is active, Update refreshes the time fill and the layer count. When the time fraction reaches
 * zero, the item hides itself and queues itself on its owner, whose Update then resets it and
 * returns it to the cache.
 */
using UnityEngine;

public class MiracleUIBuffUIGridItem : MonoBehaviour 
{
    public int id;
    public UILabel m_Label_layer;
    public UILabel m_Label_BuffInfo;
    public UISprite m_Sprite_Slider;
    public UISprite m_Sprit_Icon;
    public GameObject m_BuffInfoBG;

    public GameObject contentObj;

    public MiracleUIBuff m_MiracleUIBuff;
    public MiracleGameManager.StateGroupBuffData stateGroupData;

    public void Init (MiracleUIBuff miracleUIBuff)
    {
        Transform TR = transform;
        m_MiracleUIBuff = miracleUIBuff;

        contentObj = TR.FindChild ("Buff_01").gameObject;


        m_BuffInfoBG = TR.FindChild ("Buff_01/BuffInfoBG").gameObject;
        m_Sprit_Icon = TR.FindChild ("Buff_01").GetComponent <UISprite>();

        m_Label_layer = TR.FindChild ("Buff_01/Label_layer").GetComponent <UILabel>();

        Transform tempSlider_Transform = TR.FindChild ("Buff_01/UI_Time");
        if (tempSlider_Transform != null)
        {
            m_Sprite_Slider = tempSlider_Transform.GetComponent <UISprite>();
        }
        m_Label_BuffInfo = TR.FindChild ("Buff_01/BuffInfoBG/Label_BuffInfo").GetComponent <UILabel>();


        m_Label_layer.depth = 5;
        m_Label_layer.effectStyle = UILabel.Effect.Outline8;
        m_Label_layer.effectColor = Singleton<ToolHelper>.Instance.ConverToColor ("255;60;0;255");
        m_Label_layer.color = Singleton<ToolHelper>.Instance.ConverToColor ("251;242;219;255");

        ResetData ();
    }


    /// <summary>
    /// Clears the shown data for reuse; setting currentLayer back to -1 makes the next UpdateLayer
    /// write the label again.
    /// </summary>
    public void ResetData (bool isRemove = false)
    {
        id = 0;
        name = "99999999999";
        m_Label_layer.text = "";
        currentLayer = -1;
        m_Label_BuffInfo.text = "";
        m_Sprit_Icon.spriteName = "";
        m_BuffInfoBG.SetActive (false);
    }

    public void SetStateGroupData (MiracleGameManager.StateGroupBuffData stateGroupBuffData)
    {
        if (stateGroupBuffData == null)
        {
            return;
        }
        id = stateGroupBuffData.stateGroup.id;

        m_Label_BuffInfo.text = Singleton<MiracleLanguageManager>.Instance.GetText (stateGroupBuffData.stateGroup.des);
        m_Sprit_Icon.spriteName = stateGroupBuffData.stateGroup.icon;
        m_Sprit_Icon.MakePixelPerfect ();
        m_Sprit_Icon.MarkAsChanged ();
        // MakePixelPerfect applies the sprite's own size, and the icon is then forced to 36 by 36.
        m_Sprit_Icon.width = 36;
        m_Sprit_Icon.height = 36;
        stateGroupData = stateGroupBuffData;
    }

    public void SetBuffInfoActive (bool active)
    {
        m_BuffInfoBG.SetActive (active);
    }

    int currentLayer = -1;

    //刷新倒计时
    public float UpdateTime ()
    {
        // A constant buff stays full at 1. Otherwise the value is time left over total time:
        // endTime 110, now 100 and totalTime 20 give 0.5, and the value drops to zero or below
        // once endTime passes.
        float updateTime = 0.0f;
        if (stateGroupData.constantCBuffData != null)
        {
            updateTime = 1f;
        }
        else
        {
            updateTime = (stateGroupData.endTime - Time.realtimeSinceStartup) / stateGroupData.totalTime;
        }


        if (m_Sprite_Slider != null)
        {
            m_Sprite_Slider.fillAmount = updateTime;
        }


        return updateTime;
    }

    public void UpdateLayer ()
    {

        if (stateGroupData.layer != currentLayer)
        {
            // Layer 0 shows an empty label; the text is rewritten only when the layer changes.
            m_Label_layer.text = stateGroupData.layer == 0 ? "" : stateGroupData.layer + "";
            currentLayer = stateGroupData.layer;
        }

    }

    public void Update ()
    {
        // Runs only while the item is active, so an expired item stops checking once it
        // deactivates itself.
        if (UpdateTime () > 0)
        {
            UpdateLayer ();
        } 
        else
        {
            gameObject.SetActive (false);
            m_MiracleUIBuff.AddToRemoveShowObj (this);
        }
    }


}
