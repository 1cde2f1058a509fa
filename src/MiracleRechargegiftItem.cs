/*
 * Represents one row of the growth-award list. SetData stores the award, fills the first reward
 * slot and the condition label, and then RefershBtnState decides whether the take button is
 * grayed, shown, or swapped for the claimed marker. Clicking the button sends a take request
 * carrying the award id, unless hasgot says the award is already taken.
 */
using Proto;
using UnityEngine;
using System.Collections.Generic;
public class MiracleRechargegiftItem : MonoBehaviour
{
    List<GameObject> Awardlist = new List<GameObject>();
    List<UISprite> AwardSprlist = new List<UISprite>();
    List<UILabel> AwardNumlist = new List<UILabel>();

    UILabel ConditionLab;
    UISprite GetRewarBtn;
    GameObject GetStateObj;


    RechargeGrowAwardInfo rechargeGrowAwardInfo;
    bool init;
    public void Awake()
    {
    }

    public void InitComponent()
    {
        if (init) return;
        init = true;
        GetRewarBtn = transform.Find("BG/Btn_GetBack").GetComponent<UISprite>();
        ConditionLab = transform.Find("Label_Condition").GetComponent<UILabel>();
        GetStateObj = transform.Find("BG/getStatue").gameObject;
        GetStateObj.SetActive(false);
        // Caches three reward slots, Reward01 to Reward03, although SetData fills only index 0.
        for (int i = 1; i <= 3; i++)
        {
            Awardlist.Add(transform.Find("Reward0" + i).gameObject);
            AwardSprlist.Add(transform.Find("Reward0" + i + "/ICON").GetComponent<UISprite>());
            AwardNumlist.Add(transform.Find("Reward0" + i + "/Label_Num").GetComponent<UILabel>());
        }
        
    }

    /// <summary>
    /// True only when the award is recorded as taken and the hero level meets its lev; it is set in
    /// RefershBtnState.
    /// </summary>
    bool hasgot = false;
    public void Start()
    {
        UIEventListener.Get(GetRewarBtn.gameObject).onClick = GetRewardBtnnClick;
    }
    public void GetRewardBtnnClick(GameObject go)
    {
        if (hasgot)
            return;
        
        SendChargeTakeGrowAward();
    }
    public void SendChargeTakeGrowAward()
    {
        CmdChargeTakeGrowAwardReq req = new CmdChargeTakeGrowAwardReq();
        // The award id from the last SetData call is the only payload of the request.
        req.takeId = (uint)rechargeGrowAwardInfo.id;
        byte[] result = Message<ChargeTakeGrowAwardMessage>.Instance.GetData<CmdChargeTakeGrowAwardReq>(req);
        Net.NetClient.Instance.SendData(result, true);
    }
    public void SetData(RechargeGrowAwardInfo info)
    {
        InitComponent();
        rechargeGrowAwardInfo = info;
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.awardId);
        if (itemInfo != null)
        {
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, AwardSprlist[0], 0);
            if (AwardSprlist[0].transform.FindChild("UI_PetLock") != null)
                AwardSprlist[0].transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1);
            AwardSprlist[0].spriteName = itemInfo.icon;
        }
        AwardNumlist[0].text = info.awardNum.ToString();

        // Ids that are multiples of 10 get text 6048 and no take button; other ids show text 1129
        // with the required level. Example: id 30 hides the button, while id 31 shows its lev.
        if (rechargeGrowAwardInfo.id % 10 == 0)
        {
            ConditionLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6048);
        }
        else
        {
            ConditionLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1129, info.lev.ToString());
        }

        if (rechargeGrowAwardInfo.id % 10 == 0)
        {
            GetRewarBtn.gameObject.SetActive(false);
        }

        RefershBtnState(Singleton<MiracleShopData>.Instance.IsReceiveGrowAward(rechargeGrowAwardInfo.id));
    }
    public void RefershBtnState(bool takeinfo)
    {
        // Multiples of 10 stop here, so the button hidden in SetData stays hidden.
        if (rechargeGrowAwardInfo != null && rechargeGrowAwardInfo.id % 10 == 0)
        {
            return;
        }
        hasgot = takeinfo && (rechargeGrowAwardInfo.lev <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        uint buytime = 0;
        // Picks the buy-time field for the award's type; a type other than 4, 8 or 9 leaves
        // buytime at 0, which keeps the button gray.
        switch (rechargeGrowAwardInfo.type)
        {
            case 4:
                buytime = Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime;
                break;
            case 8:
                buytime = Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime2;
                break;
            case 9:
                buytime = Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime3n[0];
                break;
        }
        // Example: lev 30 with hero level 25 grays the button even after purchase. Visibility is
        // left unchanged in this branch, so only the else branch swaps the button for the claimed
        // marker.
        if (buytime == 0 || rechargeGrowAwardInfo.lev > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
        {
            GetRewarBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(GetRewarBtn.atlas);
        }
        else
        {
            GetRewarBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(GetRewarBtn.atlas);
            GetRewarBtn.gameObject.SetActive(!takeinfo);
            GetStateObj.SetActive(takeinfo);
        }
    }
}
