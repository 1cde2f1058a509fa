/*
 * Fills one line of the red packet history with a dated description and opens that packet's detail
 * when the line is clicked. InitItem builds the text from a RedPacketRecord, or looks it up again
 * by recordUid when given null. It keeps the uid and time for OnClickSelect, which checks the time
 * and whether the detail panel is already showing before sending a look-up request.
 */
using Proto;
using System;
using UnityEngine;
using WellFired;

public class MiracleUIAllenceRedPacketRecrodItem : MonoBehaviour {

    UILabel desLab;

    [HideInInspector]
    public ulong recordUid;

    uint createTime = 0;

    public void InitItem(RedPacketRecord item) {
        // The label lookup and click binding run only on the first call for this row object.
        if (null == this.desLab) {
            this.desLab = this.transform.Find("Label_Date").GetComponent<UILabel>();
            UIEventListener.Get(this.gameObject).onClick = this.OnClickSelect;
        }
        // A null item means refresh from the stored list, so recordUid must already be set by an
        // earlier call.
        if (null == item) {
            //从数据列表中获取 更多查看
            Predicate<RedPacketRecord> predicate = (record) => {
                return record.uid == recordUid;
            };
            item = Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Find(predicate);
        }
        // A record counts as seen when its own flag is set or its uid is in the local checked
        // list; that choice selects between two text entries per record type.
        bool isOween = item.openFlag;
        if (false == isOween) {
            isOween = Singleton<MiracleAllienceData>.Instance.RedPacketHaveCheckList.Contains(item.uid);
        }
        string des = string.Empty;
        // Send records show the local time and owner name; get records show date plus hour, owner,
        // total, time spent and best name. Any other type leaves the label empty.
        if (item.type == (int)RedPacketRecordType.RPRT_SEND_RECORD) {
            int strId = (isOween) ? 6383 : 6324;
            des = Singleton<MiracleLanguageManager>.Instance.GetText((short)strId, Singleton<ToolHelper>.Instance.ConverToLocalTime(item.time),
                                                                                    Singleton<ToolHelper>.Instance.ConvertByteToString(item.giveOutRec.ownerName));
        }
        //type是领取红包
        else if (item.type == (int)RedPacketRecordType.RPRT_GET_RECORD) {
            int strId = (isOween) ? 6396 : 6325;
            des = Singleton<MiracleLanguageManager>.Instance.GetText((short)strId, Singleton<ToolHelper>.Instance.ConverToLocalDateTime(item.time) + "." + Singleton<ToolHelper>.Instance.ConverToLocalHourTime(item.time), Singleton<ToolHelper>.Instance.ConvertByteToString(item.endRec.ownerName),
                item.endRec.totalValue.ToString(), item.endRec.spendTime.ToString(), Singleton<ToolHelper>.Instance.ConvertByteToString(item.endRec.bestName));
        }
        this.recordUid = item.uid;
        this.desLab.text = des;
        this.createTime = item.time;
    }

    /// <summary>
    /// 选择通知
    /// </summary>
    /// <param name="go"></param>
    public void OnClickSelect(GameObject go) {
        // Records past the end time only show a tip.
        if (Singleton<MiracleAllienceData>.Instance.IsRedPacketTimeEnd(this.createTime)) {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((short)6395), true, false);
            return;
        }

        // The look-up is sent only when the member panel and its packet control exist and the
        // control is not already shown, so clicks while the detail is open are ignored.
        if (null != Singleton<MiracleAllienceData>.Instance.allienceMember && null != Singleton<MiracleAllienceData>.Instance.allienceMember.redPacketControl && !Singleton<MiracleAllienceData>.Instance.allienceMember.redPacketControl.gameObject.activeSelf) {
            //红包内容界面
            Singleton<MiracleAllienceData>.Instance.SendRedPacketLookUpReq(this.recordUid);
  }
    }
}
