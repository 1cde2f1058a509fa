/*
 * Runs the end-of-instance result screen: result labels, up to three rating sprites and four
 * face-down reward cards with a countdown. A SetBalance overload fills the screen and starts
 * UpdateTimer, which picks a random card when the count reaches zero. The first ClickCard sends
 * one reward request, stores clickIdx and flips that card. When the flip ends, OnRotateEnd calls
 * ClickCard again, which flips the other cards and schedules CloseUI. The reward reply stores
 * itemId and otherItemID, then publishes the info event that UpdateCard uses to set the card
 * icons.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Net;
using ProtoBuf;
using System;
using Proto;

public class MiracleUIInstance : MonoBehaviour
{

    /// <summary>
    /// Holds the items shown on the unchosen cards. SetBalance fills it from the end data,
    /// StoryRandRewardRes replaces it with the server's list, and UpdateCard places it.
    /// </summary>
    List<int> otherItemID = new List<int>();


    public UILabel lab_costTime;
    public UILabel lab_deathCount;
    public UILabel lab_exp;
    public UILabel lab_coin;
    public UILabel lab_downTime;
    public GameObject m_instanceData;
    public UISprite[] spr_cards;
    public UISprite[] spr_cItems;
    public UISprite[] spr_scores;
    public UIGrid grid;

    /// <summary>
    /// Stays -1 until a card is chosen. ClickCard uses it to tell the first click apart from the
    /// later reveal of the other cards.
    /// </summary>
    int clickIdx = -1;
    /// <summary>
    /// 0 means no reward request has been sent yet. ClickCard sets -1 when it sends one, and the
    /// story reply replaces it with the won item ID.
    /// </summary>
    int itemId = 0;
    uint time;
    bool init;

    string sprName = "UI_CardRear_01";
    string sprName_ = "UI_CardPositive_01";

    public void Awake()
    {
        InItComponet();
    }
    public void InItComponet()
    {
        if (!init)
        {
            // spr_cards[i] and spr_cItems[i] must be the same card, because the reset and flip
            // code index both arrays with one index.
            Transform t = transform;
            grid = t.FindChild("Score").GetComponent<UIGrid>();
            init = false;
            lab_costTime = t.FindChild("Lab/Lab_Data/Value_Times").GetComponent<UILabel>();
            lab_deathCount = t.FindChild("Lab/Lab_Data/Value_DeathTimes").GetComponent<UILabel>();
            lab_exp = t.FindChild("Lab/Lab_Reward01/Value_Exp").GetComponent<UILabel>();
            lab_coin = t.FindChild("Lab/Lab_Reward01/Value_Coin").GetComponent<UILabel>();
            lab_downTime = t.FindChild("Lab/Lab_Reward02/Value_Countdown").GetComponent<UILabel>();
            spr_cards = new UISprite[4];
            spr_cards[0] = t.FindChild("Card/UI_CardRear_01").GetComponent<UISprite>();
            spr_cards[1] = t.FindChild("Card/UI_CardRear_02").GetComponent<UISprite>();
            spr_cards[2] = t.FindChild("Card/UI_CardRear_03").GetComponent<UISprite>();
            spr_cards[3] = t.FindChild("Card/UI_CardRear_04").GetComponent<UISprite>();
            spr_cItems = new UISprite[4];
            spr_cItems[0] = t.FindChild("Card/UI_CardRear_01/Sprite").GetComponent<UISprite>();
            spr_cItems[1] = t.FindChild("Card/UI_CardRear_02/Sprite").GetComponent<UISprite>();
            spr_cItems[2] = t.FindChild("Card/UI_CardRear_03/Sprite").GetComponent<UISprite>();
            spr_cItems[3] = t.FindChild("Card/UI_CardRear_04/Sprite").GetComponent<UISprite>();
            spr_scores = new UISprite[3];
            spr_scores[0] = t.FindChild("Score/Sprite01").GetComponent<UISprite>();
            spr_scores[1] = t.FindChild("Score/Sprite02").GetComponent<UISprite>();
            spr_scores[2] = t.FindChild("Score/Sprite03").GetComponent<UISprite>();
            grid = t.FindChild("Score").GetComponent<UIGrid>();
            m_instanceData = t.FindChild("Lab/Lab_Data").gameObject;
        }
    }

    public void Start()
    {
        clickIdx = -1;
        for (int i = 0; i < spr_cards.Length; ++i)
        {
            UIEventListener.Get(spr_cards[i].gameObject).onClick = ClickCardReward;
        }
    }

    public void OnEnable()
    {
        EventDispatcher.Instance.AddEventListener((int)CmdInstance.CmdInstance_StoryRandRewardRes, StoryRandRewardRes);
        MiracleEventCenter.Instance.Register<MiracleInstanceInfoEvt>(UpdateCard);
    }
    public void OnDisable()
    {
        EventDispatcher.Instance.RemoveEventListener((int)CmdInstance.CmdInstance_StoryRandRewardRes, StoryRandRewardRes);
        MiracleEventCenter.Instance.Unregister<MiracleInstanceInfoEvt>(UpdateCard);
        // Stops the countdown and any pending CloseUI, turns the cards face down and clears itemId
        // so the next opening can request again.
        CancelInvoke();
        ResetItemData();
        itemId = 0;
    }


    /// <summary>
    /// Team result from the end notification. It blanks the death count and time, hides Lab_Data
    /// and publishes MiracleRoleEnterInstance with the table's quitTime.
    /// </summary>
    public void SetBalance(CmdTeamInstanceEndNtf ntf)
    {
        otherItemID.Clear();
        clickIdx = -1;
        time = 10;
        Singleton<MiracleTeamInstanceMessage>.Instance.InstanceMode = MiracleEnumType.InstanceMode.TeamInstance;
        TeamInstanceInfo teamInstanceInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(ntf.insInfoId);
        MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance(ntf.insInfoId, true, 0, teamInstanceInfo.quitTime));
        lab_deathCount.text = "";
        m_instanceData.SetActive(false);
        lab_exp.text = ntf.exp.ToString();
        lab_coin.text = ntf.coin.ToString();
        // Adds element i-1 for i from 1 to Count-1, which keeps all but the last ID: [a, b, c]
        // gives [a, b].
        for (int i = 0; i < ntf.itemInfoId.Count; i++)
        {
            if (i != 0)
            {
                otherItemID.Add(ntf.itemInfoId[i - 1]);
            }
        }
        lab_costTime.text = "";
        SetScoreSprite((uint)ntf.passResult);
        UpdateColliderState(true);
        // Cancelling first stops a repeated SetBalance from running two timers. A delay of 0 ticks
        // at once, so the label starts at 9.
        CancelInvoke("UpdateTimer");
        InvokeRepeating("UpdateTimer", 0, 1);
    }

    /// <summary>
    /// Same as the notification version, but it reads a TeamInstance event, uses each item's infoId
    /// and publishes no enter event.
    /// </summary>
    public void SetBalance(TeamInstance evt)
    {
        otherItemID.Clear();
        clickIdx = -1;
        time = 10;
        Singleton<MiracleTeamInstanceMessage>.Instance.InstanceMode = MiracleEnumType.InstanceMode.TeamInstance;
        InfoMgr<TeamInstanceInfo>.Instance.GetInfo(evt.insInfoId);

        lab_deathCount.text = "";
        m_instanceData.SetActive(false);
        lab_exp.text = evt.exp.ToString();
        lab_coin.text = evt.money.ToString();
        for (int i = 0; i < evt.item.Count; i++)
        {
            if (i != 0)
            {
                otherItemID.Add(evt.item[i-1].infoId);
            }
        }
        lab_costTime.text = "";
        SetScoreSprite((uint)evt.lastResult);
        UpdateColliderState(true);
        CancelInvoke("UpdateTimer");
        InvokeRepeating("UpdateTimer", 0, 1);
    }

    /// <summary>
    /// Story result: shows the death count and pass time, and sets StortInstance mode so ClickCard
    /// requests the reward with CardID.
    /// </summary>
    public void SetBalance(CmdInstanceEndStoryNtf ntf)
    {
        otherItemID.Clear();
        clickIdx = -1;
        time = 10;
		MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance(ntf.insInfoId, true, 0, (int)ntf.leftTime));

        lab_deathCount.text = ntf.killedTimes.ToString();
        m_instanceData.SetActive(true);
        lab_exp.text = ntf.exp.ToString();
        lab_coin.text = ntf.coin.ToString();
        lab_costTime.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini(ntf.passTime);
        Singleton<MiracleTeamInstanceMessage>.Instance.InstanceMode = MiracleEnumType.InstanceMode.StortInstance;
        SetScoreSprite(ntf.passResult);
        UpdateColliderState(true);
        CancelInvoke("UpdateTimer");
        InvokeRepeating("UpdateTimer", 0, 1);
    }

    /// <summary>
    /// A result of 0 hides all three sprites and 1 shows one A. A result of 2 shows one S, because
    /// 2-1&gt;1 fails at i=1. A result of 3 shows two S, because 3-2&gt;2 fails at i=2. Anything
    /// above 3 shows all three S.
    /// </summary>
    public void SetScoreSprite(uint result)
    {
        for (int i = 0; i < spr_scores.Length; i++)
        {
            if (result <= spr_scores.Length)
            {
                switch (result)
                {
                    case 0:
                        NGUITools.SetActive(spr_scores[i].gameObject, false);
                        continue;
                    case 1:
                        spr_scores[i].spriteName = "UI_Rate_A";
                        NGUITools.SetActive(spr_scores[i].gameObject, (result > i));
                        continue;
                    case 2:
                        spr_scores[i].spriteName = "UI_Rate_S";
                        NGUITools.SetActive(spr_scores[i].gameObject, (result - i > i));
                        continue;
                    case 3:
                        spr_scores[i].spriteName = "UI_Rate_S";
                        NGUITools.SetActive(spr_scores[i].gameObject, (result - i > i));
                        continue;
                }
            }
            else
            {
                spr_scores[i].spriteName = "UI_Rate_S";
                NGUITools.SetActive(spr_scores[i].gameObject, true);
            }
        }
        // Lets the grid close up around the hidden sprites.
        grid.repositionNow = true;
    }

    /// <summary>
    /// At 0 the timer stops and Random.Range(0, spr_cards.Length) picks one of the four cards,
    /// which is then clicked as if by the player.
    /// </summary>
    public void UpdateTimer()
    {
        time--;
        lab_downTime.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini(time);
        if (time == 0)
        {
            CancelInvoke("UpdateTimer");
            int rand = UnityEngine.Random.Range(0, spr_cards.Length);
            ClickCard(spr_cards[rand].gameObject);
        }
    }

    /// <summary>
    /// Puts all four cards face down: the icon is hidden, the rotation left by the flips is zeroed
    /// and the back sprite is restored.
    /// </summary>
    public void ResetItemData()
    {
        for (int i = 0; i < spr_cItems.Length; i++)
        {
            spr_cItems[i].gameObject.SetActive(false);
            spr_cards[i].transform.localRotation = Quaternion.Euler(Vector3.zero);
            spr_cards[i].spriteName = sprName;
        }
    }

    /// <summary>
    /// Sets the collider of every card except the one at idx. The default -1 matches no card. The
    /// cast needs each card's collider to be a BoxCollider.
    /// </summary>
    public void UpdateColliderState(bool state, int idx = -1)
    {
        for(int i = 0; i < spr_cards.Length; i++)
        {
            if (idx != i)
            {
                BoxCollider collider = (BoxCollider)spr_cards[i].gameObject.collider;
                collider.enabled = state;
            }
        }
    }

    public void ClickCardReward(GameObject go)
    {
        ClickCard(go);
    }

    /// <summary>
    /// With CardID set, a card i before clickIdx gets otherItemID[i] and a card after it gets
    /// otherItemID[i-1]. With clickIdx 1, cards 0, 2 and 3 take items 0, 1 and 2. The chosen card
    /// then gets itemId's icon, and an unknown itemId is logged and skipped.
    /// </summary>
    public void UpdateCard(object o, MiracleInstanceInfoEvt evt)
    {
        if (Singleton<MiracleInstanceMessage>.Instance.CardID != 0)
        {
            if (otherItemID.Count > 0)
            {
                for (int i = 0; i < spr_cItems.Length; i++)
                {
                    if(i!= clickIdx)
                    {
                        for (int j = 0; j < otherItemID.Count; j++)
                        {
                            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(otherItemID[j]);
                            if (i < clickIdx && i == j)
                            {
                                spr_cItems[i].spriteName = info.icon;
                            }
                            else if (i > clickIdx && i == j + 1)
                            {
                                spr_cItems[i].spriteName = info.icon;
                            }
                        }
                    }
                }
            }
        }
        ItemInfo cardItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        if (cardItemInfo == null)
        {
            DebugUtil.LogError("info id:" + itemId);
            return;
        }
        spr_cItems[clickIdx].spriteName = cardItemInfo.icon;
    }

    //发送选择指令
    public void OnCmdInstanceStoryRewardReq(int infoId)
    {
        CmdInstanceStoryRandRewardReq req = new CmdInstanceStoryRandRewardReq();
        req.insInfoId = infoId;
        byte[] msg = Message<RandRewardMessage>.Instance.GetData<CmdInstanceStoryRandRewardReq>(req);
        NetClient.Instance.SendData(msg, true);
    }


    /// <summary>
    /// Runs twice per round. The first call comes from a click or the timer while clickIdx is -1,
    /// so it records and flips that card. OnRotateEnd then calls it with null, which flips the
    /// others and closes the screen after 3 seconds.
    /// </summary>
    public void ClickCard(GameObject go)
    {
        if (itemId == 0)
        {
            // Setting -1 blocks any further request from later calls. A zero CardID or
            // TeamInsRewardID sends nothing.
            itemId = -1;
            switch (Singleton<MiracleTeamInstanceMessage>.Instance.InstanceMode)
            {
                case MiracleEnumType.InstanceMode.StortInstance:
                    if (Singleton<MiracleInstanceMessage>.Instance.CardID != 0)
                    {
                        OnCmdInstanceStoryRewardReq(Singleton<MiracleInstanceMessage>.Instance.CardID);
                    }

					break;
				case MiracleEnumType.InstanceMode.TeamInstance:
					if (Singleton<MiracleInstanceMessage>.Instance.TeamInsRewardID != 0) {
						OnCmdInstanceStoryRewardReq(Singleton<MiracleInstanceMessage>.Instance.TeamInsRewardID);
					}
                    break;
            }
        }
        // No card can be clicked again during the flips.
        UpdateColliderState(false);
        if (clickIdx != -1)
        {
            for (int i = 0; i < spr_cards.Length; i++)
            {
                if (clickIdx != i)
                {
                    StartCoroutine(RotateSpriteOther(i));
                }
            }
            // Each flip takes about 1.2 s at 150 degrees a second, so the close waits for the
            // flips to end.
            Invoke("CloseUI", 3);
        }
        else
        {
            clickIdx = Array.IndexOf(spr_cards, go.GetComponent<UISprite>());
            StartCoroutine(RotateSprite(go));
        }
    }

    /// <summary>
    /// Turns the card on Y up to 90 at 150 degrees a second, which takes 0.6 s from 0. It then
    /// jumps to 270 so the card is edge-on from the back, swaps to the front sprite and continues
    /// in oncompleteOther.
    /// </summary>
    public IEnumerator RotateSpriteOther(int idx)
    {
        GameObject go = spr_cards[idx].gameObject;
        float fRotX = go.transform.eulerAngles.y;
        while (fRotX < 90)
        {
            yield return new WaitForEndOfFrame();
            fRotX += Time.deltaTime * 150;
            go.transform.eulerAngles = new Vector3(0, fRotX, 0);
        }
        yield return null;
        go.transform.eulerAngles = new Vector3(0, 270, 0);
        spr_cards[idx].spriteName = sprName_;
        
        StartCoroutine(oncompleteOther(idx));
    }

    /// <summary>
    /// Shows the item icon and turns the card from 270 to 360, another 0.6 s, then sets the angle
    /// to exactly zero.
    /// </summary>
    public IEnumerator oncompleteOther(int idx)
    {
        UISprite sprite = spr_cards[idx];

        NGUITools.SetActive(spr_cItems[idx].gameObject, true);

        float fRotX = sprite.transform.eulerAngles.y;
        while (fRotX < 360)
        {
            yield return new WaitForEndOfFrame();
            fRotX += Time.deltaTime * 150;
            sprite.transform.eulerAngles = new Vector3(0, fRotX, 0);
        }
        yield return null;
        sprite.transform.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// The same first half of the flip for the chosen card, with oncomplete as the second half.
    /// </summary>
    public IEnumerator RotateSprite(GameObject go)
    {
        float fRotX = go.transform.eulerAngles.y;
        while (fRotX < 90)
        {
            yield return new WaitForEndOfFrame();
            fRotX += Time.deltaTime * 150;
            go.transform.eulerAngles = new Vector3(0, fRotX, 0);
        }
        yield return null;
        go.transform.eulerAngles = new Vector3(0, 270, 0);
        spr_cards[clickIdx].spriteName = sprName_;
        StartCoroutine(oncomplete());
    }

    public void oncompleteaAll(GameObject go)
    {
        NGUITools.SetActive(go, true);
        go.transform.rotation = Quaternion.Euler(0, 270, 0);
    }

    /// <summary>
    /// When done, it starts OnRotateEnd, which reveals the other cards.
    /// </summary>
    public IEnumerator oncomplete()
    {
        UISprite sprite = spr_cards[clickIdx];

        NGUITools.SetActive(spr_cItems[clickIdx].gameObject, true);

        float fRotX = sprite.transform.eulerAngles.y;
        while (fRotX < 360)
        {
            yield return new WaitForEndOfFrame();
            fRotX += Time.deltaTime * 150;
            sprite.transform.eulerAngles = new Vector3(0, fRotX, 0);
        }
        yield return null;
        sprite.transform.eulerAngles = Vector3.zero;
        StartCoroutine(OnRotateEnd());
    }

    /// <summary>
    /// Waits one frame, then ClickCard takes the reveal branch because clickIdx is set.
    /// </summary>
    public IEnumerator OnRotateEnd()
    {
        yield return null;
        ClickCard(null);
    }

    /// <summary>
    /// Parses the protobuf reply, takes the won item and the reply's own list of other items, then
    /// publishes the reward event and the info event that runs UpdateCard.
    /// </summary>
    public void StoryRandRewardRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            otherItemID.Clear();
            CmdInstanceStoryRandRewardRes res = Serializer.Deserialize<CmdInstanceStoryRandRewardRes>(ms);
            itemId = res.itemId;
            otherItemID = res.otherItemId;
            MiracleEventCenter.Instance.Publish(null, null as MiracleInstanceRewardEvt);
            MiracleEventCenter.Instance.Publish(null, null as MiracleInstanceInfoEvt);
        }
    }

    /// <summary>
    /// Unlike the story handler, it reads nothing from res and leaves itemId as ClickCard set it.
    /// </summary>
    public void TeamInstanceRandRewardRes(CmdTeamInstanceRandRewardRes res)
    {
        otherItemID.Clear();
        MiracleEventCenter.Instance.Publish(null, null as MiracleInstanceRewardEvt);
        MiracleEventCenter.Instance.Publish(null, null as MiracleInstanceInfoEvt);
    }
}
