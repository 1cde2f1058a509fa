/*
 * Shows which guild permissions each guild position holds, as two five-row checklists beside a
 * column of position buttons. Init runs once, on the first OpenMenu call. It fills the row labels,
 * collects each row's "Check" object into baseList or subList in row order, and turns each button
 * into a position key. UpdateInfoByPos reads the GuildPowerInfo entry for SelectPos and shows or
 * hides each check mark. Clicking a position button sets SelectPos and refreshes the display.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUIAlliencePositionControl : MonoBehaviour {
    /// <summary>
    /// Set by Init so that repeated OpenMenu calls do not add a second set of rows to baseList and
    /// subList.
    /// </summary>
    bool haveInit = false;

    public void Init() {
        haveInit = true;

        Transform tran = this.transform;

        // 权限控制
        for(int i = 0; i < 5; i++) {
            GameObject go = tran.Find("AuthorityDetail/AuthorityBasis/" + (i + 1) + "/Check").gameObject;
            UILabel description = go.transform.parent.transform.Find("Label").GetComponent<UILabel>();
            // Row labels use consecutive text ids, with the row number added to a starting id: row
            // i gets 5659 + i here, and 5664 + i in the member loop below.
            int language = 5659;
            switch(i) {
                case 0: break;
                case 1: language = 5660; break;
                case 2: language = 5661; break;
                case 3: language = 5662; break;
                case 4: language = 5663; break;
            }
            description.text = Singleton<MiracleLanguageManager>.Instance.GetText(language);
            baseList.Add(go);

            // 最后一个隐藏
            if(i == 4) {
                // The whole fifth row is hidden, but its check mark is still added at index 4
                // because UpdateInfoByPos indexes both lists from 0 to 4.
                go.transform.parent.gameObject.SetActive(false);
            }
        }

        // 成员管理
        for(int i = 0; i < 5; i++) {
            GameObject go = tran.Find("AuthorityDetail/MemberManagement/" + (i + 1) + "/Check").gameObject;
            UILabel description = go.transform.parent.transform.Find("Label").GetComponent<UILabel>();
            int language = 5664;
            switch(i) {
                case 0:break;
                case 1: language = 5665;break;
                case 2: language = 5666;break;
                case 3: language = 5667;break;
                case 4: language = 5668;break;
            }
            description.text = Singleton<MiracleLanguageManager>.Instance.GetText(language);
            subList.Add(go);
        }

        // 关闭按钮
        UIEventListener.Get(tran.transform.Find("MainBG/Btn_Closed").gameObject).onClick = OnClickClose;

        // 功能模块按鈕
        btnList = new UIToggle[6];
        for(int i = 0; i < 6; i++) {
            GameObject go = tran.Find("BtnList/" + (i+1)).gameObject;
            // 最后一个隐藏
            if(i == 5) {
                go.SetActive(false);
                continue;
            }
            // Button i maps to position 500 − 100·i, so button 0 maps to 500 and button 3 maps to
            // 200.
            int pos = 500;
            switch(i) {
                case 1:pos = 400;break;
                case 2: pos = 300;break;
                case 3: pos = 200;break;
                case 4: pos = 100;break;
            }
            GuildPowerInfo info = InfoMgr<GuildPowerInfo>.Instance.GetInfo(pos);
            UILabel label = go.transform.Find("Label").GetComponent<UILabel>();
            label.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.positionID);
            go.transform.Find("UI_Bright/Label").GetComponent<UILabel>().text = label.text;
            // The position is stored in the object's name, and OnClickSelectID and UpdateInfoByPos
            // read it back from there.
            go.name = pos.ToString();
            UIEventListener.Get(go).onClick = OnClickSelectID;
            btnList[i] = go.GetComponent<UIToggle>();

        }
    }

    List<GameObject> baseList = new List<GameObject>();
    List<GameObject> subList = new List<GameObject>();
    UIToggle[] btnList;
    /// <summary>
    /// Defaults to 500, the first button's position, so the first OpenMenu call highlights that
    /// button.
    /// </summary>
    int SelectPos = 500;
    public void OpenMenu() {
        if(!haveInit) {
            Init();
        }

        this.gameObject.SetActive(true);
        UpdateInfoByPos();
    }

    /// <summary>
    /// Needs Init to have run first, because it reads btnList and both row lists.
    /// </summary>
    public void UpdateInfoByPos() {
        for(int i = 0; i < btnList.Length; i++) {
            // Finds the button by the name that Init gave it and stops at the first match.
            if(btnList[i].name.Equals(SelectPos.ToString())) {
                btnList[i].Set(true, true);
                break;
            }
        }

        bool[] baseListData = new bool[5];
        bool[] subListData = new bool[5];
        GuildPowerInfo info = InfoMgr<GuildPowerInfo>.Instance.GetInfo(SelectPos);
        // Any value above 0 counts as granted and shows the check mark; 0 or a negative value
        // hides it.
        baseListData[0] = (info.changeContext > 0);
        baseListData[1] = (info.sendNotice > 0);
        baseListData[2] = (info.openInstance > 0);
        baseListData[3] = (info.growUpLevel > 0);
        baseListData[4] = (info.transFull > 0);

        subListData[0] = (info.changePosition > 0);
        subListData[1] = (info.kickMember > 0);
        subListData[2] = (info.changeLimitType > 0);
        subListData[3] = (info.askJoinAccept > 0);
        subListData[4] = (info.inviteMember > 0);

        for(int i = 0; i < baseListData.Length; i++) {
            // For the hidden fifth base row, this change has no visible effect while the row's
            // parent stays inactive.
            baseList[i].SetActive(baseListData[i]);
        }
        for(int i = 0; i < subListData.Length; i++) {
            subList[i].SetActive(subListData[i]);
        }
    }

    public void OnClickClose(GameObject go) {
        this.gameObject.SetActive(false);
    }

    public void OnClickSelectID(GameObject go) {
        int pos = int.Parse(go.name);
        // Clicking the position that is already selected does not trigger a refresh.
        if(SelectPos == pos) {
            return;
        }
        SelectPos = pos;
        UpdateInfoByPos();

    }
}
