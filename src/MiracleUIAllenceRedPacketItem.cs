/*
 * Fills one row of the alliance red packet list from a SmpRedPacket and handles its two buttons.
 * InitItem caches the child views on first use, keeps the uid, creation time and state, and picks
 * the status text, icon and description. The send button appears only while the packet is in the
 * creating state and otherwise the check button appears. The click handlers check that stored
 * state and time before sending the give-out or look-up request for itemUid.
 */
using UnityEngine;
using Proto;

public class MiracleUIAllenceRedPacketItem : MonoBehaviour {

    UISprite iconSpr;

    UILabel desLab;

    UILabel outDateLab;

    public ulong itemUid = 0;

    uint createTime = 0;

    /// <summary>
    /// Starts at -1 so no RedPacketState value matches before InitItem runs.
    /// </summary>
    int curState = -1;

    GameObject checkBtn;

    GameObject sendBtn;

    public void InitItem(SmpRedPacket item) {
        // The iconSpr check makes the lookup and button binding happen once per row object, even
        // when the row is refilled.
        if (null == this.iconSpr) {
            this.iconSpr = this.transform.Find("UI_Mark").GetComponent<UISprite>();
            this.desLab = this.transform.Find("Label_Condition").GetComponent<UILabel>();
            this.outDateLab = this.transform.Find("Label_Status").GetComponent<UILabel>();
            this.checkBtn = this.transform.Find("UI_Btn_Check").gameObject;
            this.sendBtn = this.transform.Find("UI_Btn_Secd").gameObject;
            UIEventListener.Get(this.sendBtn).onClick = this.OnClickSendRedPacket;
            UIEventListener.Get(this.checkBtn).onClick = this.OnClickCheckRedPacket;
        }

        this.itemUid = item.uid;
        this.createTime = item.createTime;
        bool isCanSend = (item.state == (int)RedPacketState.RPS_CREATING);

        this.sendBtn.SetActive(isCanSend);
        this.checkBtn.SetActive(!isCanSend);
        string time = string.Empty;
        this.curState = item.state;
        // Default icon for every state except doing; states other than creating, doing and end
        // leave the status text empty.
        string iconSprName = "UI_Alliance_Laisee04";
        if (item.state == (int)RedPacketState.RPS_CREATING) {
            // A creating packet shows either the timed-out text or the hours left from
            // GetRedPacketTimeOutHour.
            if (Singleton<MiracleAllienceData>.Instance.IsRedPacketTimeOut(item.createTime)) {
                time = Singleton<MiracleLanguageManager>.Instance.GetText((short)6334);
            } else {
                uint tempTime = Singleton<MiracleAllienceData>.Instance.GetRedPacketTimeOutHour(item.createTime);
                time = Singleton<MiracleLanguageManager>.Instance.GetText((short)6333, tempTime.ToString());
            }
        } else if (item.state == (int)RedPacketState.RPS_DOING) {
            time = Singleton<MiracleLanguageManager>.Instance.GetText((short)6335);
            iconSprName = "UI_Alliance_Laisee05";
        } else if (item.state == (int)RedPacketState.RPS_END) {
            time = Singleton<MiracleLanguageManager>.Instance.GetText((short)6334);
        }
        this.outDateLab.text = time;
        this.iconSpr.spriteName = iconSprName;

        RedPacketInfo redPackInfo = InfoMgr<RedPacketInfo>.Instance.GetInfo(item.infoId);
        string des = Singleton<MiracleLanguageManager>.Instance.GetText((short)6366, redPackInfo.limitParam1.ToString(), redPackInfo.valueParam.ToString());
        // Packet type 2 uses a different description text; every other type uses the first one,
        // both filled with the same two table values.
        if (redPackInfo.paketType == 2) {
            des = Singleton<MiracleLanguageManager>.Instance.GetText((short)6367, redPackInfo.limitParam1.ToString(), redPackInfo.valueParam.ToString());
        }
        this.desLab.text = des;
    }

    /// <summary>
    /// Clears the stored creation time, which the click handlers pass to the time checks.
    /// </summary>
    public void IsRedPacketDelete() {
        this.createTime=0;
    }

    /// <summary>
    /// 发送发送消息 （给别人发送红包 >0）
    /// </summary>
    /// <param name="go"></param>
    public void OnClickSendRedPacket(GameObject go) {
        // An ended or timed-out packet cannot be sent and shows a tip instead of sending the
        // request.
        if (this.curState == (int)RedPacketState.RPS_END || Singleton<MiracleAllienceData>.Instance.IsRedPacketTimeOut(this.createTime)) {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((short)6327), true, false);
            return;
        }
        Singleton<MiracleAllienceData>.Instance.SendRedPacketGiveOutReq(this.itemUid);
    }

    public void OnClickCheckRedPacket(GameObject go) {
        // Past the end time only a tip is shown; otherwise the detail is requested from the server
        // by uid.
        if (Singleton<MiracleAllienceData>.Instance.IsRedPacketTimeEnd(this.createTime)) {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((short)6395), true, false);
        } else {
            //红包内容界面
            Singleton<MiracleAllienceData>.Instance.SendRedPacketLookUpReq(this.itemUid);
        }
    }

}
