/*
 * Shows one alliance red packet, either as the closed packet with the player's remaining open
 * count or as the opened detail view listing who got how much. ShowRedPacket is the entry point:
 * it runs Init once to cache child nodes and bind buttons, stores the packet in curRedPackData,
 * then fills the chosen view. The detail list is built by SubInitRedPacketItemList, which may wait
 * on an asynchronous prefab load. It reuses the rows kept in itemList and fills each through
 * InitItemInfo. Clicking the closed packet plays an effect and, 0.3 seconds later, sends the open
 * request for the stored packet's uid.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using WellFired;
using Proto;

public class MiracleUIAllenceRedPacketControl : MonoBehaviour {

    /// <summary>
    /// Set by Init so that ShowRedPacket finds the child nodes and binds the click handlers only on
    /// its first call.
    /// </summary>
    bool haveInit = false;

    GameObject openRedPacketObj;

    UISprite ownerIconSpr;

    UILabel ownerNameLab;

    UILabel lastCountLab;

    GameObject detialRedPacketObj;

    //创建的红包格子ItemPrefab
    GameObject m_ItemPrefab;

    UIGrid m_ItemTrans;

    GameObject detialHaveEmptyObj;

    GameObject detialTimeOutObj;

    /// <summary>
    /// Row objects built so far; rows are reused across ShowRedPacket calls and surplus ones are
    /// hidden rather than destroyed.
    /// </summary>
    List<GameObject> itemList = new List<GameObject>();

    UILabel myCountLab;

    UILabel detialDesLab;

    /// <summary>
    /// Owner name color used on the closed packet view; nameCol2 is used once the packet is opened.
    /// </summary>
    Color nameCol1 = new Color(255f / 255f, 223f / 255f, 183f / 255f);

    Color nameCol2 = new Color(81f / 255f, 35f / 255f, 17f / 255f);

    /// <summary>
    /// The packet currently shown; SubInitRedPacketItemList and ConfirmSendMsg both read it, so it
    /// must be set before either runs.
    /// </summary>
    RedPacketData curRedPackData = null;

    /// <summary>
    /// Caches the views by path under this transform, so a renamed or moved child makes Find return
    /// null and the following member access throws.
    /// </summary>
    public void Init() {
        this.haveInit = true;

        Transform sceneNodeT = this.transform;

        this.openRedPacketObj = sceneNodeT.Find("Packing").gameObject;
        this.detialRedPacketObj = sceneNodeT.Find("Unpacking").gameObject;

        this.ownerIconSpr = sceneNodeT.Find("UI_HeadShow").GetComponent<UISprite>();
        this.ownerNameLab = sceneNodeT.Find("Label_Name").GetComponent<UILabel>();

        this.lastCountLab = sceneNodeT.Find("Packing/Texture_TitleBG/Label").GetComponent<UILabel>();
        this.detialHaveEmptyObj = sceneNodeT.Find("Unpacking/Texture_TitleBG/Label_Tips03").gameObject;
        this.detialTimeOutObj = sceneNodeT.Find("Unpacking/Texture_TitleBG/Label_Tips04").gameObject;

        this.detialDesLab = sceneNodeT.Find("Unpacking/Texture_TitleBG/Label_Tips02").GetComponent<UILabel>();

        this.myCountLab = sceneNodeT.Find("Unpacking/Texture_TitleBG/UI_Diamond/Label").GetComponent<UILabel>();

        this.m_ItemTrans = sceneNodeT.Find("Unpacking/GameObject/Grid").GetComponent<UIGrid>();

        UIEventListener.Get(sceneNodeT.Find("Packing/UI_Deco").gameObject).onClick = this.OnClickOpenRedPacket;
        UIEventListener.Get(sceneNodeT.Find("Unpacking/Texture_BG/Btn_Go").gameObject).onClick = this.OnClickSendRedPacket;
        // The close button shares the same handler as Btn_Go, so both just hide the panel.
        UIEventListener.Get(sceneNodeT.Find("BtnClose").gameObject).onClick = this.OnClickSendRedPacket;
    }

    public void ShowRedPacket(RedPacketData redPackItem, bool isOpened) {
        if (false == haveInit) {
            Init();
        }
        // Activated before filling so the UI nodes are live while labels and the grid are set.
        gameObject.SetActive(true);
        curRedPackData = redPackItem;
        this.ownerIconSpr.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(redPackItem.ownerHeadIcon);
        // The opened view passes the owner name through a text entry instead of showing it raw,
        // and the two views use different name colors.
        if (false == isOpened) {
            this.ownerNameLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(redPackItem.ownerName);
        } else {
            this.ownerNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText((short)6384, Singleton<ToolHelper>.Instance.ConvertByteToString(redPackItem.ownerName));
        }
        this.ownerNameLab.color = (true == isOpened) ? nameCol2 : nameCol1;
        this.openRedPacketObj.SetActive(!isOpened);
        this.detialRedPacketObj.SetActive(isOpened);
        if (true == isOpened) {
            // The row prefab is loaded once and kept; until it arrives, the list is filled from
            // the load callback with whatever curRedPackData holds at that moment.
            if (null == m_ItemPrefab) {
                //创建列表物体
                MiracleResourceManager.Instance.LoadUIAssetBundle("UIAllianceRedPacketDetial", MiracleEnumType.TargetType.UI_TALENT, typeof(GameObject), (UnityEngine.Object asset) => {
                    m_ItemPrefab = asset as GameObject;
                    SubInitRedPacketItemList();
                });
            } else {
                SubInitRedPacketItemList();
            }
            //初始化红包内容界面
            bool isFinish = (curRedPackData.state == (int)RedPacketState.RPS_FINISH);
            if (false == isFinish) {
                // While not finished, the middle value is the count still unopened, e.g.
                // totalCount 10 with 3 openInfos gives 7.
                detialDesLab.text = Singleton<MiracleLanguageManager>.Instance.GetText((short)6331, curRedPackData.totalValue.ToString(), curRedPackData.totalCount - curRedPackData.openInfos.Count, curRedPackData.totalCount.ToString());
            } else {
                // For a finished packet the second value is the span between giving out and
                // ending, endTime minus giveOutTime.
                detialDesLab.text = Singleton<MiracleLanguageManager>.Instance.GetText((short)6330, curRedPackData.totalValue.ToString(), (curRedPackData.endTime - curRedPackData.giveOutTime).ToString());
            }
            //检查自己有没有红包   如果没有自己的红包 
            myCountLab.transform.parent.gameObject.SetActive(redPackItem.myGotValue > 0);
            // When the player got nothing, exactly one of the two tips is shown: timed out if the
            // creation time has expired, otherwise the empty tip.
            if (redPackItem.myGotValue > 0) {
                myCountLab.text = redPackItem.myGotValue.ToString();
                detialHaveEmptyObj.SetActive(false);
                detialTimeOutObj.SetActive(false);
            } else {
                bool isTimeOut = Singleton<MiracleAllienceData>.Instance.IsRedPacketTimeOut(redPackItem.createTime);
                detialTimeOutObj.SetActive(isTimeOut);
                detialHaveEmptyObj.SetActive(!isTimeOut);
            }
        } else {
            //初始化欢呼界面
            if (0 == Singleton<MiracleAllienceData>.Instance.RedPacket_OpenMaxTimes) {
                Singleton<MiracleAllienceData>.Instance.RedPacket_OpenMaxTimes = System.Int32.Parse(InfoMgr<ConstData>.Instance.GetInfo(397).constdata);
            }

            lastCountLab.text = Singleton<MiracleLanguageManager>.Instance.GetText((short)6328, Singleton<MiracleAllienceData>.Instance.RedPacket_OpenTimes.ToString(), Singleton<MiracleAllienceData>.Instance.RedPacket_OpenMaxTimes.ToString());
        }

    }

    /// <summary>
    /// Builds one row per open record, reusing existing rows by index and instantiating new ones
    /// only past the end of itemList. While looping it tracks the best gain. A strict greater-than
    /// keeps the first of equal values, e.g. gains 5, 9, 9 give index 1. With no records or all
    /// gains 0, index stays 0.
    /// </summary>
    public void SubInitRedPacketItemList() {
        int maxValue = 0;
        int index = 0;
        for (int i = 0; i < curRedPackData.openInfos.Count; i++) {
            //比最大手气
            if (maxValue < curRedPackData.openInfos[i].gotValue) {
                maxValue = curRedPackData.openInfos[i].gotValue;
                index = i;
            }
            string[] itemInfo = new string[]{
                Singleton<ToolHelper>.Instance.ConvertByteToString(curRedPackData.openInfos[i].name),
                curRedPackData.openInfos[i].gotValue.ToString(),
                Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(curRedPackData.openInfos[i].headIcon)};
            DebugUtil.Log(string.Format("<color=yellow>头像ID：{0}  头像名:{1}</color>", curRedPackData.ownerHeadIcon, itemInfo[2]));
            // A row hidden by an earlier, shorter list is turned back on before reuse.
            if (itemList.Count > i) {
                if (!this.itemList[i].gameObject.activeSelf) {
                    this.itemList[i].gameObject.SetActive(true);
                }
            }
            if (i < itemList.Count) {
                this.InitItemInfo(itemList[i].transform, itemInfo);
            } else {
                // New rows are only kept when the grid exists; otherwise the instance is destroyed
                // and not added to itemList.
                GameObject itemObj = MiracleResourceManager.Instance.Instantiate(m_ItemPrefab, "UIAllianceRedPacketDetial");
                if (null == m_ItemTrans) {
                    UnityEngine.GameObject.Destroy(itemObj);
                } else {
                    itemObj.transform.parent = m_ItemTrans.transform;
                    itemObj.transform.localScale = Vector3.one;
                    this.InitItemInfo(itemObj.transform, itemInfo);
                    itemList.Add(itemObj.gameObject);
                }
            }
        }

        // The best-gain mark is shown only on finished packets; InitItemInfo has already turned it
        // off on every filled row.
        if (curRedPackData.state == (int)RedPacketState.RPS_FINISH) {
            if (index < itemList.Count) {
                itemList[index].transform.Find("Label_01").gameObject.SetActive(true);
            }
        }
        // Rows left over from an earlier, longer list are hidden, e.g. 8 rows for 5 records hides
        // rows 5 to 7.
        int difCount = itemList.Count - curRedPackData.openInfos.Count;
        if (difCount > 0) {
            for (int j = curRedPackData.openInfos.Count; j < curRedPackData.openInfos.Count + difCount; j++) {
                itemList[j].gameObject.SetActive(false);
            }
        }
        // The grid is laid out now and its parent scroll view reset so the hidden and new rows do
        // not leave gaps or an old scroll offset.
        this.m_ItemTrans.repositionNow = true;
        this.m_ItemTrans.Reposition();
        this.m_ItemTrans.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// msg holds name, gained value and head sprite name in that order, as built in
    /// SubInitRedPacketItemList.
    /// </summary>
    public void InitItemInfo(Transform go, string[] msg) {
        UILabel nameLab = go.transform.Find("Label_Name").GetComponent<UILabel>();
        nameLab.text = msg[0];
        nameLab = go.transform.Find("UI_Diamond/Label_Num").GetComponent<UILabel>();
        nameLab.text = msg[1];
        go.transform.Find("HeadShow").GetComponent<UISprite>().spriteName = msg[2];
        // Clears the best-gain mark so a reused row does not keep it from a previous packet.
        GameObject hideObj = go.transform.Find("Label_01").gameObject;
        if (hideObj.activeSelf) {
            hideObj.SetActive(false);
        }

    }

    public void OnClickOpenRedPacket(GameObject go) {
        // Refuses with a tip once the open count has reached the maximum.
        if (Singleton<MiracleAllienceData>.Instance.RedPacket_OpenTimes == Singleton<MiracleAllienceData>.Instance.RedPacket_OpenMaxTimes) {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((short)6369), true, false);
            return;
        }
        // The effect is parented under this panel and moved onto layer 5, Unity's built-in UI
        // layer, so it renders with the UI. It removes itself after 1.1 seconds through
        // MiracleEffectDestroyTime.
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_hongbao/Fx_UI_hongbao", MiracleEnumType.TargetType.FX, typeof(GameObject), (UnityEngine.Object asset) => {
            GameObject tempEffectObj = asset as GameObject;
            if (tempEffectObj != null) {
                GameObject fx = UnityEngine.Object.Instantiate(tempEffectObj, Vector3.zero, Quaternion.identity) as GameObject;
                fx.transform.parent = this.transform;
                fx.transform.localScale = Vector3.one;
                fx.transform.localPosition = new Vector3(0f, -60f, 0f);
                fx.layer = 5;
                for (int i = 0; i < fx.transform.childCount; i++) {
                    fx.transform.GetChild(i).gameObject.layer = 5;
                }
                Renderer[] list = fx.GetComponentsInChildren<Renderer>();
                if (list != null && list.Length > 0) {
                    for (int i = 0; i < list.Length; i++) {
                        if (list[i].sharedMaterial != null) {
                            // The render queue is set on the shared material, so every renderer
                            // using that material is affected, not only this effect instance.
                            list[i].sharedMaterial.renderQueue = 3500;
                        }
                    }
                }
                MiracleEffectDestroyTime dtime = fx.AddComponent<MiracleEffectDestroyTime>();
                if (null != dtime) {
                    dtime.destroyTime = 1.1f;
                }
            }
        });
        // The open request is delayed 0.3 seconds and is sent whether or not the effect asset
        // loaded.
        this.Invoke("ConfirmSendMsg", 0.3f);
    }

    public void ConfirmSendMsg() {
        Singleton<MiracleAllienceData>.Instance.SendRedPacketOpenReq(curRedPackData.uid);
    }

    /// <summary>
    /// Only hides the panel; curRedPackData and the built rows are kept for the next ShowRedPacket.
    /// </summary>
    public void OnClickSendRedPacket(GameObject go) {
        this.gameObject.SetActive(false);
    }
}
