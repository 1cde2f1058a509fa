/*
 * Drives the end-of-level result panel. It shows a win or failure logo, builds reward cells from
 * the coin, experience and item rewards, decides whether the Next button shows or is greyed out,
 * and runs a countdown that fires Next or Quit by itself. Awake binds the components and click
 * handlers once. SetResult is the entry point on each level end and uses the shared lst_RewardItem
 * and iCountDownTime. OnDisable stops the countdown and releases both logo bundles. Reward cells
 * carry their item id in their GameObject name, which is how a click on a cell finds the item to
 * show.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleInstanceTrialWin : MonoBehaviour {

    //=======================================
    // 当前关卡胜利
    //======================================

    /// <summary>
    /// 结果图片
    /// </summary>
    private UITexture texture_Result;

    /// <summary>
    /// 倒计时
    /// </summary>
    private UILabel label_CountDown;

    /// <summary>
    /// 限制文本
    /// </summary>
    private UILabel label_Limited;

    /// <summary>
    /// 返回按钮
    /// </summary>
    private GameObject go_CloseBtn;

    /// <summary>
    /// 下一关
    /// </summary>
    private GameObject go_NextBtn;

    private GameObject go_RewardItem;

    private UIGrid grid_Reward;

    /// <summary>
    /// Seconds left on the countdown; SetResult sets it and StartCountDown counts it down.
    /// </summary>
    private int iCountDownTime;

    /// <summary>
    /// Reward cell clones made by SetResult; ClearItemList destroys them before the next result is
    /// built.
    /// </summary>
    private List<GameObject> lst_RewardItem = new List<GameObject>();

    public void Awake() {
        OnParseComponent();
    }

    public void OnEnable() {
    }

    public void OnDisable() {
        // The countdown is started by its string name, so it has to be stopped by the same string.
        StopCoroutine("StartCountDown");
        // Both logo bundles are released, since either one may have been loaded.
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, false);
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, false);
    }

    /// <summary>
    /// 获取组件并绑定事件
    /// </summary>
    public void OnParseComponent() {
        texture_Result = transform.FindChild("UI_WinLogo").GetComponent<UITexture>();
        label_CountDown = transform.FindChild("Label_Tips").GetComponent<UILabel>();
        label_Limited = transform.FindChild("Btn_Next/Label_limited").GetComponent<UILabel>();
        go_CloseBtn = transform.FindChild("Btn_Quit").gameObject;
        go_NextBtn = transform.FindChild("Btn_Next").gameObject;
        grid_Reward = transform.FindChild("Grid").GetComponent<UIGrid>();
        go_RewardItem = transform.FindChild("Grid/Item01").gameObject;
        // The template stays hidden; only clones made from it are shown.
        go_RewardItem.SetActive(false);
        UIEventListener.Get(go_CloseBtn).onClick = OnClick_Quit;
        UIEventListener.Get(go_NextBtn).onClick = OnClick_Next;
        // A tap on the shelter closes the item info panel that OnOpen_Item opens.
        UIEventListener.Get(transform.FindChild("Shelter").gameObject).onClick = OnClose_Item;
    }

    /// <summary>
    /// 清除物品列表
    /// </summary>
    public void ClearItemList() {

        // The null check skips cells that are already destroyed, for example along with their
        // parent.
        lst_RewardItem.ForEach(x => { if (null != x) Destroy(x); });

        lst_RewardItem.Clear();
    }

    /// <summary>
    /// 设置结果
    /// </summary>
    /// <param name="evt"></param>
    /// <param name="quitTime"></param>
    public void SetResult(Proto.CmdClimbTowerInstanceEndNtf evt, int quitTime)
    {
        // Clears the old logo so it does not show while the new texture loads.
        texture_Result.mainTexture = null;
        string resName = evt.result ? "ui_wininglogo" : "ui_failurelogo";
        // The callback sets the texture when the asset arrives; if the asset comes back null, it
        // releases that bundle instead.
        MiracleResourceManager.Instance.LoadAssetBundle(resName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset)=>
        {
            if (asset != null)
                {
                    Texture npcIcon = (Texture)asset;
                    if (null != npcIcon) {
                        texture_Result.mainTexture = npcIcon;
                    } else {
                        Debug.LogError("cant find npc icon in Resources/Texture/" + resName);
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(resName, MiracleEnumType.TargetType.TEXTURE);
                }
        });

        //item
        ClearItemList();

        // Rewards are listed as coin, then experience, then award items; see GetItemList.
        List<Proto.ClimbTowerAwardItem> lstItem = GetItemList(evt);

        GameObject tempObj = null;

        for(int i = 0; i < lstItem.Count; ++i) {
            //生成并添加TOUCH事件
            tempObj = NGUITools.AddChild(grid_Reward.gameObject, go_RewardItem);
            // The click handler reads the item id from the cell's name, which SetItem sets.
            UIEventListener.Get(tempObj).onClick = OnOpen_Item;

            //设置值
            lst_RewardItem.Add(tempObj);

            // num is cast to int for SetItem.
            SetItem(tempObj.transform, lstItem[i].itemId, (int)lstItem[i].num);
        }

        // The grid repositions on its next update, not right now.
        grid_Reward.repositionNow = true;



        //下一关
        ClimbTowerInstanceInfo clinTileCurrent = InfoMgr<ClimbTowerInstanceInfo>.Instance.GetInfo(evt.insInfoId);
        // nextInsInfoId is cast to int for the lookup; if either record is missing, Next stays
        // hidden and the greying below is skipped.
        ClimbTowerInstanceInfo clinTileNext = InfoMgr<ClimbTowerInstanceInfo>.Instance.GetInfo((int)evt.nextInsInfoId);
        bool isOpenBtn_Next = false;
        bool isLvLimitBtn_Next = false;
        if (null != clinTileCurrent && null != clinTileNext) {
            //下一关卡等级限制
            isLvLimitBtn_Next = clinTileNext.needLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
            //按钮变灰
            BoxCollider col = go_NextBtn.transform.GetComponent<BoxCollider>();
            UISprite sp = go_NextBtn.transform.GetComponent<UISprite>();
            // When the next level needs a higher hero level, the button loses its collider, gets
            // the grey atlas and shows text 6414 with the required level; otherwise all three are
            // restored.
            if (isLvLimitBtn_Next) {
                label_Limited.text = Singleton<MiracleLanguageManager>.Instance.GetText(6414, clinTileNext.needLevel);
                col.enabled = false;
                sp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sp.atlas);
            } else {
                label_Limited.text = string.Empty;
                col.enabled = true;
                sp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sp.atlas);
            }
            //判断是否可以开启下一关

            if (evt.result && clinTileNext.chapter == clinTileCurrent.chapter) {
                // Next is offered only after a win when the next level is in the same chapter.
                // Example: a win in chapter 2 whose next level is in chapter 3 hides Next and
                // centres Quit.
                isOpenBtn_Next = true;
            }
        }

        //移动按钮位置
        if (isOpenBtn_Next) {
            // Quit moves to x -134 to share the row with Next, or to x 0 when it is alone.
            go_NextBtn.SetActive(true);
            go_CloseBtn.transform.localPosition = new Vector3(-134.0f, -196.0f, 0.0f);
        } else {
            go_NextBtn.SetActive(false);
            go_CloseBtn.transform.localPosition = new Vector3(0.0f, -196.0f, 0.0f);
        }

        //赋值时间
        if (null != clinTileCurrent) {
            // Stops any countdown still running from an earlier result before resetting the time.
            StopCoroutine("StartCountDown");
            iCountDownTime = quitTime;
            gameObject.SetActive(true);
            // The countdown moves on by itself only when Next is shown and not level-limited; in
            // every other case it quits when time runs out.
            StartCoroutine("StartCountDown", isOpenBtn_Next && !isLvLimitBtn_Next);
        }

        //开启
        gameObject.SetActive(true);
    }
    
    /// <summary>
    /// 倒计时
    /// </summary>
    /// <returns>The count down.</returns>
    public IEnumerator StartCountDown(bool isNextScreen) {
        // The count includes zero. Example: quitTime 3 shows 3, 2, 1, 0, one second apart, then
        // acts about four seconds after the start.
        while (iCountDownTime >= 0) {
            //文本
            label_CountDown.text = Singleton<MiracleLanguageManager>.Instance.GetText((isNextScreen) ? 728 : 729, iCountDownTime);
            //等待
            yield return new WaitForSeconds(1.0f);
            iCountDownTime--;
        }
        if (isNextScreen) {
            // Passes null as the clicked object; neither handler reads it.
            OnClick_Next(null);
        } else {
            OnClick_Quit(null);
        }
    }

    /// <summary>
    /// An item id missing from the table hides the cell. Otherwise the cell is renamed to the id,
    /// so OnOpen_Item can read it back.
    /// </summary>
    public void SetItem(Transform tr, int ItemId, int ItemNum)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(ItemId);
        if (itemInfo == null) {
            tr.gameObject.SetActive(false);
            return;
        }
        tr.gameObject.SetActive(true);

        tr.name = ItemId.ToString();

        UISprite Sprite_Quality = tr.FindChild("Quality").GetComponent<UISprite>();
        UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
        UILabel Label_Num = tr.FindChild("Label").GetComponent<UILabel>();
        string atlas = string.Empty;
        // Atlas types not listed fall back to ICONAtlas.
        switch (itemInfo.atlasType)
        {
            case (int)ItemAtlasType.ITEM_ICON:
                atlas = "ICONAtlas";
                break;
            case (int)ItemAtlasType.PET_ICON:
                atlas = "PetsUIAtlas";
                break;
            case (int)ItemAtlasType.EQUIP_ICON:
                atlas = "EquipICONAtlas";
                break;
            case (int)ItemAtlasType.MAGIC_ICON:
                atlas = "MagicChapterAtlas";
                break;
            default:
                atlas = "ICONAtlas";
                break;
        }
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, sprite_Icon);
        // When the atlas callback runs, it overrides the icon's atlas and sprite name that
        // SetAtlasAndIconByIconType set on the line above.
        Singleton<MiracleAtlas>.Instance.GetUIAtlas(atlas, (atlas1) =>
        {
            sprite_Icon.atlas = atlas1;
            sprite_Icon.spriteName = itemInfo.icon;
        });
        Label_Num.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(ItemId, ItemNum);

        //设置品质
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, Sprite_Quality);
    }

    /// <summary>
    /// Sends the quit request, then closes this panel.
    /// </summary>
    public void OnClick_Quit(GameObject go) {
        SendCmdInstanceQuitReq();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITrialWin);
    }

    public void OnClick_Next(GameObject go) {
        SendCmdClimbTowerInstanceEnterReq();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITrialWin);
    }

    public void OnOpen_Item(GameObject go) {
        //这个接口是必须int类型数据，故需要转换
        int itemId = 0;
        // A cell name that is not a number opens nothing.
        if(!int.TryParse(go.name,out itemId))
            return;
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
        {
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
        });
    }

    public void OnClose_Item(GameObject go) {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }

    /// <summary>
    /// Coin and experience become entries with the GOLD and EXP item ids, added only when above
    /// zero, and come before the server's award items.
    /// </summary>
    public List<Proto.ClimbTowerAwardItem> GetItemList(Proto.CmdClimbTowerInstanceEndNtf ntf)
    {
        List<Proto.ClimbTowerAwardItem> lstItem = new List<Proto.ClimbTowerAwardItem>();
        if (ntf.coin > 0) {
            Proto.ClimbTowerAwardItem info = new Proto.ClimbTowerAwardItem();
            info.itemId = (int)GoodType.EItemUID_GOLD;
            info.num = ntf.coin;
            lstItem.Add(info);
        }
        if (ntf.exp > 0) {
            Proto.ClimbTowerAwardItem info = new Proto.ClimbTowerAwardItem();
            info.itemId = (int)GoodType.EItemUID_EXP;
            info.num = ntf.exp;
            lstItem.Add(info);
        }
        if (ntf.awardItems.Count > 0)
        {
            lstItem.AddRange(ntf.awardItems);
        }
        return lstItem;
    }

    /// <summary>
    /// Sends an empty quit request; the second argument to SendData is passed as true.
    /// </summary>
    public void SendCmdInstanceQuitReq() {
        /// 退出通天塔副本消息.
        
        Proto.CmdInstanceQuitReq evt = new Proto.CmdInstanceQuitReq();

        //net
		byte[] data = Message<QuitInstanceMessage>.Instance.GetData<CmdInstanceQuitReq>(evt);
		Net.NetClient.Instance.SendData(data, true);
    }

    public void SendCmdClimbTowerInstanceEnterReq() {
        /// 进入通天塔副本消息.
        
        Proto.CmdClimbTowerInstanceEnterReq evt = new Proto.CmdClimbTowerInstanceEnterReq();

        //net
        byte[] data = Message<ClimbTowerInstanceEnterReqMessage>.Instance.GetData<CmdClimbTowerInstanceEnterReq>(evt);
        Net.NetClient.Instance.SendData(data, true);
    }
}
