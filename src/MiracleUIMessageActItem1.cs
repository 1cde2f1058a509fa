/*
 * Shows one row of the event push list: the event's name, icon, weekday list and start times, plus
 * a tick mark that decides whether the owning MiracleUIMessageAct sends its id. SetData fills the
 * row and sets the tick from the hero's SettingMsgList. A click flips the tick, marks the settings
 * window as changed and makes the panel resend every ticked id.
 */
using UnityEngine;
using System;

public class MiracleUIMessageActItem1 : MonoBehaviour
{

    private UISprite activeIcon;
    private UILabel activeName;
    private GameObject Check;
    private UILabel weekLab;
    private UILabel timeLab;

    private GameObject Check_sprite;
    /// <summary>
    /// Mirrors whether Check_sprite is active; SetSave reads this flag together with infoid to
    /// build its request.
    /// </summary>
    public bool isCheck = true;


    public int infoid = 0;
    private MiracleUIMessageAct MsgPanel;
    private bool isinit = false;

    public void InitCompont()
    {
        if (isinit == true)
            return;
        isinit = true;
        this.activeIcon = this.transform.Find("Frame/Sprite").GetComponent<UISprite>();
        this.activeName = this.transform.Find("Label_Event").GetComponent<UILabel>();
        this.Check_sprite = this.transform.Find("CheckFrame/Sprite").gameObject;
        this.Check = this.transform.Find("CheckFrame").gameObject;
        UIEventListener.Get(Check).onClick = CheckOnClick;
        weekLab = transform.Find("Label_EventCycle").GetComponent<UILabel>();
        timeLab = transform.Find("Label_EventTime").GetComponent<UILabel>();
       
    }

    void Awake() {
        this.InitCompont(); }

    public void CheckOnClick(GameObject go)
    {
        MiracleUISetting.Instance.isChangeMsg = true;
        Check_sprite.SetActive(!Check_sprite.activeSelf);
        // The flag is read back from the sprite after the flip, so the two always agree.
        isCheck = Check_sprite.activeSelf;
        MsgPanel.SetSave();
    }

    public void SetData(EventStartInfo info, MiracleUIMessageAct act)
    {
        this.InitCompont();
        MsgPanel = act;
        this.infoid = info.id;

        // A row starts ticked only when its event id is already in the hero's saved
        // SettingMsgList.
        Check_sprite.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.SettingMsgList.Contains(info.id));
        isCheck = Singleton<MiracleHero>.Instance.OnLineHeroRole.SettingMsgList.Contains(info.id);
        activeName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
        activeIcon.spriteName = info.icon;
        this.weekLab.text = GetWeek(info.openWeek);
        this.timeLab.text = GetTime(info.startTime); 

    }

    /// <summary>
    /// 获取显示的星期
    /// </summary>
    /// <param name="week"></param>
    /// <returns></returns>
    public string GetWeek(string week)
    {
        string strweek = "";
        if (!string.IsNullOrEmpty(week))
        {
            // Each '#'-separated piece is added to 6000 to pick a surface text, and the texts are
            // joined with commas, so "1#3" gives text 6001, ",", text 6003. A piece that is not an
            // integer makes int.Parse throw. Null or empty input falls through to the 6008 text.
            string[] strs = week.Split('#');
            if (strs.Length > 0)
            {
                for (int i = 0; i < strs.Length - 1; i++)
                {
                    strweek = strweek + Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((6000 + int.Parse(strs[i]))) + ",";
                }
                strweek = strweek + Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((6000 + int.Parse(strs[strs.Length - 1])));
            }
        }

        if (string.IsNullOrEmpty(strweek))
        {
            strweek = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6008);
        }

        return strweek;
    }

    /// <summary>
    /// 获取显示的时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public string GetTime(string time)
    {
        string strtime = "";
        if (string.IsNullOrEmpty(time))
        {
            strtime = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6009);
        }
        else
        {
            // Entries split on '|', and each entry splits into hour and minute on '#'. A minute of
            // "0" becomes "00", other minutes are left-padded to two digits, and "/" goes between
            // entries, so "9#0|20#5" gives "9:00/20:05". Every entry needs a '#', or temp[1] is
            // out of range.
            string[] strs = time.Split('|');
            if (strs.Length > 0)
            {
                for (int i = 0; i < strs.Length - 1; i++)
                {
                    string[] temp = strs[i].Split('#');
                    strtime = strtime + temp[0].ToString() + ":" + ((temp[1] == "0" ? "00" : temp[1].ToString().PadLeft(2, '0'))) + "/";
                }
                string[] temp1 = strs[strs.Length - 1].Split('#');
                strtime = strtime + temp1[0].ToString() + ":" + ((temp1[1] == "0" ? "00" : temp1[1].ToString().PadLeft(2, '0')));
            }
        }

        return strtime;
    }
  
}
