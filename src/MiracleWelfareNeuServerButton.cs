/*
 * Represents one activity tab button in the welfare panel. Init caches the toggle, the two name
 * labels and the red-point sprite, and hooks up the click listener. SetIndexAndId supplies the tab
 * position, activity id and flag that the click and red-point logic use.
 */
using System;
using UnityEngine;

public class MiracleWelfareNeuServerButton : MonoBehaviour {

    // Fields
    private Action<int, uint> OnSeclectHandle;
    private int m_index;
    public uint m_id;
    /// <summary>
    /// Flag passed to IsHaveReward together with the id; it stays 1 unless SetIndexAndId supplies
    /// another value.
    /// </summary>
    private uint m_flag = 1;
    private UIToggle toggle;
    private UILabel nameLab;
    private UILabel nameCopyLabel;
    private UISprite redPointSprite;

    // Methods
    public void Init()
    {
        Transform self = base.transform;
        this.toggle = self.GetComponent<UIToggle>();
        this.nameCopyLabel = self.FindChild("Label").GetComponent<UILabel>();
        this.nameLab = self.FindChild("BtnNum01_Bright/Label").GetComponent<UILabel>();
        this.redPointSprite = self.FindChild("Sprite").GetComponent<UISprite>();
        UIEventListener.Get(base.gameObject).onClick = this.OnClickItem;
    }

    public void SetIndexAndId(int index, uint id , uint flag = 1)
    {
        this.m_index = index;
        this.m_id = id;
        this.m_flag = flag;
    }

    public void SetPointActive()
    {
        // The red point shows when the stored first-activity value for this id is 1, or when the
        // data reports a reward for this id and flag.
        bool bState = Singleton<MiracleWelfareNeuServerData>.Instance.GetFirstActivityPlayerPrefs(this.m_id) == 1 || Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveReward(this.m_id , this.m_flag);
        
        if (this.redPointSprite.gameObject.activeSelf != bState)
        {
            this.redPointSprite.gameObject.SetActive(bState);
        }
    }

    public void SetName(string name)
    {
        this.nameLab.text = name;
        // Both labels get the same text, which keeps the two label children showing the same name.
        this.nameCopyLabel.text = name;
    }

    public void SetOnClickCall(Action<int, uint> call)
    {
        this.OnSeclectHandle = call;
    }

    public void SetToggle(bool state)
    {
        this.toggle.Set(state, true);
    }

    public void OnClickItem(GameObject go)
    {
        // Order matters here: the daily reset check runs before the selection handler, and the
        // first-visit mark is saved after it, so the red-point refresh at the end sees the saved
        // value.
        Singleton<MiracleWelfareNeuServerData>.Instance.NeedActivityDailyReset(this.m_id);
        if (this.OnSeclectHandle != null)
        {
            this.OnSeclectHandle(this.m_index, this.m_id);
        }
        Singleton<MiracleWelfareNeuServerData>.Instance.SaveFirstActivityPlayerPrefs(this.m_id);
        this.SetPointActive();
    }

    public void SetFirstActivityTips(bool state )
    {
        UnityEngine.Debug.LogError(state); 
        if (redPointSprite.gameObject.activeSelf != state)
        {
            redPointSprite.gameObject.SetActive(state);
        }
    }
}
