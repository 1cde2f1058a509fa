/*
 * Runs a spirit selection panel: on first use it builds one grid cell per spirit table row,
 * colours each cell by whether the hero's stored expiry for that spirit is still later than server
 * time, and wires cell clicks. Selecting a cell, directly or through SelectOneSprite, stores
 * currentSelectIndex and endTime, refreshes the name, effect lines, equip button label and 3D
 * preview, and restarts a once-per-second UpdateTimer that shows remaining time and handles
 * expiry. The buy and equip buttons resolve the spirit's '#'-separated item ids against the
 * backpack, then confirm item use, open the shop with a use-after-purchase callback, or confirm
 * and send an equip request. The public CallBack methods let other code repaint grid cells after
 * equip, expiry or end-time changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Proto;
using System.Linq;

public class SpiritManager : MonoBehaviour {
    public UITexture avatarTexture;
    public Transform ElfGrid;
    public GameObject btn_equip;
    /// <summary>
    /// Label under the equip button; its text is set here to surface-language entries 558 or 892,
    /// and its MiracleSurfaceLanguage component is turned off in InitCompoment.
    /// </summary>
    private UILabel labStatue;
    public GameObject btn_buy;
    public UILabel lab_leftTime;
    public UILabel labName;
    public UILabel labEffect01;
    public UILabel labEffect02;
    public UILabel labEffect03;
    public UILabel labEffect04;
    /// <summary>
    /// Guard so InitCompoment builds the grid only once, although both Awake and UpdateTimer call
    /// it.
    /// </summary>
    private bool init = false;
    /// <summary>
    /// Scratch span, reassigned by EquipSprite and ShowLeftTime each time they run.
    /// </summary>
    private TimeSpan ts;
    /// <summary>
    /// Server-time expiry of the selected spirit, copied from SpiritList on each selection and in
    /// EndTimeUpdateCallBack; UpdateTimer counts down against it.
    /// </summary>
    private uint endTime;
    /// <summary>
    /// Set by the first instance to run Awake; later instances leave it unchanged.
    /// </summary>
    public static SpiritManager Instance = null;
    public bool ElfPanelOpening = false;
    /// <summary>
    /// Static, so it is shared by all instances and survives the panel being disabled, which lets
    /// SelectOneSprite reopen on the last clicked cell.
    /// </summary>
    private static GameObject lastSelectobj = null;
    /// <summary>
    /// Spirit id to grid cell; each cell uses child 0 as the icon sprite, child 1 as the equipped
    /// marker, child 2 as the selection highlight, and a child named "mask".
    /// </summary>
    public Dictionary<int, GameObject> SpiritGridList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Holds a spirit table key, not a grid position; 1 is the fallback id throughout.
    /// </summary>
    uint currentSelectIndex = 1;
    bool isFirst = true;

    public void Awake() {
        // The grid is built here so SpiritGridList is already filled when Unity calls OnEnable
        // right after Awake.
        InitCompoment();
        if (Instance == null) {
            Instance = this;
        }

    }



    public void OnEnable() {
        ElfPanelOpening = true;
        UISprite temp;

        //初始化所有精灵显示
        foreach (KeyValuePair<int, GameObject> item in SpiritGridList) {
            temp = item.Value.transform.GetChild(0).GetComponent<UISprite>();

            //判断此精灵是否激活
            if (MiracleHero.Instance.OnLineHeroRole.SpiritList[(uint)item.Key] > MiracleTime.Instance.CurServerTime) {
                temp.atlas = ToolHelper.Instance.ReplaceAtlasNormal(temp.atlas);

                //判断此精灵是否穿戴
                if (item.Key == MiracleHero.Instance.OnLineHeroRole.equipedSpriteId &&
                 MiracleHero.Instance.OnLineHeroRole.SpiritList[MiracleHero.Instance.OnLineHeroRole.equipedSpriteId] > MiracleTime.Instance.CurServerTime) {
                    item.Value.transform.GetChild(1).gameObject.SetActive(true);
                }
            }
            else {
                temp.atlas = ToolHelper.Instance.ReplaceAtlasGray(temp.atlas);
            }
        }
    }

    public void InitCompoment() {
        // Later calls return at once, so the grid and its click handlers are created a single
        // time.
        if (init) {
            return;
        }
        init = true;
        GameObject item = null;
        Transform trans = transform;
        avatarTexture = trans.FindChild("AvatarTexture").GetComponent<UITexture>();
        btn_buy = trans.FindChild("UI_BuyBtn").gameObject;
        btn_equip = trans.FindChild("UI_EquipBtn").gameObject;
        labStatue = trans.FindChild("UI_EquipBtn/Label").GetComponent<UILabel>();
        labStatue.GetComponent<MiracleSurfaceLanguage>().enabled = false;
        lab_leftTime = trans.FindChild("Lab/Label_Times/Label").GetComponent<UILabel>();
        ElfGrid = trans.FindChild("Scroll View/Grid");

        labName = trans.FindChild("Texture/Label_Title").GetComponent<UILabel>();
        labEffect01 = trans.FindChild("Lab/Label_Effects/Effect01").GetComponent<UILabel>();
        labEffect02 = trans.FindChild("Lab/Label_Effects/Effect02").GetComponent<UILabel>();
        labEffect03 = trans.FindChild("Lab/Label_Effects/Effect03").GetComponent<UILabel>();
        labEffect04 = trans.FindChild("Lab/Label_Effects/Effect04").GetComponent<UILabel>();

        int i = 0;
        Dictionary<int, SpiritInfo> manager = InfoMgr<SpiritInfo>.Instance.InfoDic;
        UISprite sprite = null;
        // One cell per spirit table entry, visited in the dictionary's enumeration order, with i
        // counting the grid position.
        foreach (KeyValuePair<int, SpiritInfo> spiritItem in manager) {
            // Existing grid children are reused by position; when the table has more rows than
            // children, the cell handled in the previous pass is cloned under the grid.
            if (i < ElfGrid.childCount) {
                item = ElfGrid.GetChild(i).gameObject;
            }
            else {
                item = NGUITools.AddChild(ElfGrid.gameObject, item);
            }
            // The cell name is the spirit id; OnSpiritGridClick and SelectOneSprite parse it back
            // with uint.Parse.
            item.name = spiritItem.Key.ToString();
            sprite = item.transform.GetChild(0).GetComponent<UISprite>();
            //载入元素icon
            if (string.IsNullOrEmpty(spiritItem.Value.icon)) {
                DebugUtil.LogError("小精灵表的icon不存在,请检查小精灵表格数据");
            }
            else {
                sprite.spriteName = spiritItem.Value.icon;
            }
            //判断此精灵是否已经解锁
            if (MiracleHero.Instance.OnLineHeroRole.SpiritList.ContainsKey((uint)spiritItem.Key)) {
                //判断此精灵是否已经过期
                if (MiracleTime.Instance.CurServerTime >= MiracleHero.Instance.OnLineHeroRole.SpiritList[(uint)spiritItem.Key]) {
                    sprite.atlas = ToolHelper.Instance.ReplaceAtlasGray(sprite.atlas);
                    item.transform.FindChild("mask").gameObject.SetActive(true);
                }
                else {
                    sprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal(sprite.atlas);
                    item.transform.FindChild("mask").gameObject.SetActive(false);
                }
            }
            i++;
            SpiritGridList.Add(spiritItem.Key, item);
            UIEventListener.Get(item).onClick = OnSpiritGridClick;
        }
        // Hides children left over beyond the table, e.g. 8 children and 5 spirits hide children 5
        // to 7.
        for (int j = SpiritGridList.Count; j < ElfGrid.childCount; j++) {
            ElfGrid.GetChild(j).gameObject.SetActive(false);
        }
    }

    public void SetDefultState() {
        DebugUtil.Log("<color=yellow>打开精灵界面</color>");
        // No id is passed, so the fallback order inside SelectOneSprite chooses the cell.
        SelectOneSprite();
    }


    /// <summary>
    /// 初始化所有控件
    /// </summary>
    public void Start() {
        // Start runs after Awake and OnEnable, so the buttons found by InitCompoment exist by now.
        UIEventListener.Get(btn_buy).onClick = OnBuyClick;
        UIEventListener.Get(btn_equip).onClick = EquipSprite;
        UIEventListener.Get(avatarTexture.gameObject).onDrag = DragAvatar;
        avatarTexture.depth = 3;

        // Shows the name for currentSelectIndex, which is still 1 unless a selection ran before
        // Start.
        string lashNameStr = MiracleLanguageManager.Instance.GetText(InfoMgr<SpiritInfo>.Instance.GetInfo((int)currentSelectIndex).nameId);
        labName.text = lashNameStr;
    }

    /// <summary>
    /// Picks the id in this order: an explicit spriteId, the last clicked cell, the equipped spirit
    /// if unexpired, else 1. Example: spriteId 0, no last cell, equipped 3 expiring at 500: server
    /// time 400 selects 3, server time 500 selects 1.
    /// </summary>
    public void SelectOneSprite(uint spriteId = 0) {
        //根据用户当前的精灵id,来设置选中哪个精灵按钮
        if (spriteId != 0) {
            currentSelectIndex = spriteId;
        }
        //当用户界面已经存在选中的精灵
        else if (lastSelectobj != null) {
            currentSelectIndex = uint.Parse(lastSelectobj.name);

            // A last cell whose name is no longer a spirit table key falls back to id 1.
            if (!InfoMgr<SpiritInfo>.Instance.InfoDic.ContainsKey((int)currentSelectIndex)) {
                currentSelectIndex = 1;
            }
        }
        else if (MiracleHero.Instance.OnLineHeroRole.equipedSpriteId == 0) {
            currentSelectIndex = 1;
        }
        //判断此精灵是否过期
        else if (MiracleHero.Instance.OnLineHeroRole.SpiritList[MiracleHero.Instance.OnLineHeroRole.equipedSpriteId]
         > MiracleTime.Instance.CurServerTime) {
            currentSelectIndex = MiracleHero.Instance.OnLineHeroRole.equipedSpriteId;
        }
        else {
            currentSelectIndex = 1;
        }
        // The chosen id must be a key of SpiritGridList, otherwise the dictionary indexer throws.
        OnSpiritGridClick(SpiritGridList[(int)currentSelectIndex]);
    }
    /// <summary>
    /// 购买时触发的事件
    /// </summary>
    /// <param name="go"></param>
    public void OnBuyClick(GameObject go) {
        OnActiviteClick(go);
    }
    /// <summary>
    /// Uses the spirit's item id field split on '#': with "A#B", B is preferred and A is the
    /// fallback and shop item; with a single "A", A is used, and "0" leaves needItemId at 0.
    /// </summary>
    public void OnActiviteClick(GameObject go) {
        Dictionary<int, SpiritInfo> spirits = InfoMgr<SpiritInfo>.Instance.InfoDic;
        string[] itemIds = spirits.Where(s => s.Key == currentSelectIndex).FirstOrDefault().Value.itemid.Split(new char[] { '#' });
        int needItemId = 0;
        if (itemIds.Length > 1) {
            needItemId = int.Parse(itemIds[1]);
        }
        else if (int.Parse(itemIds[0]) != 0) {
            needItemId = int.Parse(itemIds[0]);
        }

        // With an empty backpack the shop opens straight away for the first id.
        if (MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.Count == 0) {
            GotoShop(uint.Parse(itemIds[0])); return;
        }
        // Owning the preferred item asks to use it; otherwise, with two ids, owning the first item
        // asks to use that; otherwise the shop opens for the first id.
        if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needItemId) > 0) {
            //弹出确认提示框
            PropMessageBox(needItemId);
        }
        else if (itemIds.Length > 1 &&
         MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(itemIds[0])) > 0) {
            var count = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(itemIds[0].ToString()));
            if (count > 0) {
                //弹出确认提示框
                PropMessageBox(int.Parse(itemIds[0]));
            }
        }
        else {
            GotoShop(uint.Parse(itemIds[0]));
        }
    }

    public void GotoShop(uint needItemId) {
        var item = InfoMgr<ItemInfo>.Instance.GetInfo((int)needItemId);
        // An id missing from the item table is logged and no shop box opens.
        if (item == null) {
            DebugUtil.Log(string.Format("<color=red>Error:itemid {0} not exists Item Table!</color>",needItemId));
            return;
        }
        // After a purchase the callback calls UseItem, so the bought item is used at once.
        MiracleAllShopData.Instance.OpenItemNeedBox(item, MiracleEnumType.UIType.UIPet, () => { UseItem((int)needItemId); });
    }
    /// <summary>
    /// 穿戴精灵时触发的事件
    /// </summary>
    /// <param name="go"></param>
    public void EquipSprite(GameObject go) {
        // Equipping is blocked outright when the game manager disallows showing spirits on the
        // current map.
        if (!MiracleGameManager.Instance.isAllowShowSprite) {
            DebugUtil.Log("Action is not permit");
            MiracleUIManager.Instance.OpenErrorTips("该地图精灵不能出战", true);
            return;
        }
        // Selecting the spirit that is already equipped and unexpired shows tip 558 and stops.
        if (currentSelectIndex == MiracleHero.Instance.OnLineHeroRole.equipedSpriteId &&
         MiracleHero.Instance.OnLineHeroRole.SpiritList[currentSelectIndex] > MiracleTime.Instance.CurServerTime) {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<SurfaceLanInfo>.Instance.GetInfo(558).cn, true);
            return;
        }
        Dictionary<int, SpiritInfo> spirits = InfoMgr<SpiritInfo>.Instance.InfoDic;
        string[] itemIds = spirits.Where(s => s.Key == currentSelectIndex).FirstOrDefault().Value.itemid.Split(new char[] { '#' });
        int needItemId = 0;
        if (itemIds.Length > 1) {
            needItemId = int.Parse(itemIds[1]);
        }
        else if (int.Parse(itemIds[0]) != 0) {
            needItemId = int.Parse(itemIds[0]);
        }
        // Remaining seconds as signed ints, e.g. endTime 1000 and server time 1060 give -60; zero
        // or less takes the expired branch.
        int times = (int)endTime - (int)MiracleTime.Instance.CurServerTime;
        ts = new TimeSpan(0, 0, times);
        if (ts.Ticks <= 0) {
            //判断此精灵是否已经过期了
            if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needItemId) > 0) {
                //弹出确认提示框
                PropMessageBox(needItemId);
            }
            else if (itemIds.Length > 1 &&
             MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(itemIds[0])) > 0) {
                var count = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(itemIds[0]));
                if (count > 0) {
                    //弹出确认提示框
                    PropMessageBox(int.Parse(itemIds[0]));
                }
            }
            else {
                SpiritInfo spiritInfo = InfoMgr<SpiritInfo>.Instance.GetInfo((int)currentSelectIndex);
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(itemIds[0]));
                // An unknown first item id is logged and nothing opens.
                if (itemInfo == null) {
                    DebugUtil.Log("契约道具id不存在道具表,请检查表格"); return;
                }
                this.CreateTips(InfoMgr<LanguageInfo>.Instance.GetInfo(828).cn);
                MiracleAllShopData.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIPet, () => { UseItem(int.Parse(itemIds[0])); });
            }
        }
        else {
            // Unexpired but not equipped: a confirmation box shows entry 830 with the spirit name
            // formatted in.
            string spritename = "";
            SpiritInfo spiritInfo = InfoMgr<SpiritInfo>.Instance.GetInfo((int)currentSelectIndex);
            spritename = MiracleLanguageManager.Instance.GetText(spiritInfo.nameId);
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) => {
                string msgContent = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(830).cn, spritename);
                box.ShowBox(msgContent,
                () => {
                    // The lambda reads currentSelectIndex when the user confirms, so a cell
                    // clicked after the box opened is the one equipped.
                    EquipSpirit(currentSelectIndex);
                    if (MiracleUIAmouncement.Instance == null) {
                        // OpenGMTips is called with empty text only when
                        // MiracleUIAmouncement.Instance is null.
                        MiracleUIManager.Instance.OpenGMTips("");
                    }
                    CreateTips(InfoMgr<LanguageInfo>.Instance.GetInfo(831).cn);
                },
                ClosePropBox);
            });
        }
    }


    public void CreateTips(string str) {
        MiracleUIManager.Instance.OpenErrorTips(str, true);
    }

    /// <summary>
    /// 激活精灵方法
    /// </summary>
    public void ActiviteSprite() {
        Dictionary<int, SpiritInfo> spirits = InfoMgr<SpiritInfo>.Instance.InfoDic;
        string[] itemIds = spirits.Where(s => s.Key == currentSelectIndex).FirstOrDefault().Value.itemid.Split(new char[] { '#' });
        int needItemId = 0;
        if (int.Parse(itemIds[0]) != 0) {
            needItemId = int.Parse(itemIds[0]);
        }

        if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needItemId) > 0) {
            // The first bag slot whose infoId matches is used, and the loop stops after one
            // request.
            foreach (KeyValuePair<uint, MiracleItemInfo> key in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic) {
                if (key.Value.infoId == needItemId) {
                    UseSpriteItem(key.Value.pos, key.Value.itemId);
                    break;
                }
            }
        }
        else {
            //打开物品购买界面
            GotoShop(uint.Parse(itemIds[0]));
        }
    }


    /// <summary>
    /// Counts again before using, since this runs as the shop callback after a purchase.
    /// </summary>
    public void UseItem(int needItemId) {
        if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needItemId) > 0) {
            DebugUtil.Log("<color=yellow>" + needItemId + " 购买后使用道具</color>");
            // Only the first matching bag slot is sent, with the default count of 1.
            foreach (KeyValuePair<uint, MiracleItemInfo> key in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic) {
                if (key.Value.infoId == needItemId) {
                    UseSpriteItem(key.Value.pos, key.Value.itemId);
                    break;
                }
            }
        }
        else {
            DebugUtil.Log(string.Format("背包没有该道具：{0}",needItemId));
        }
    }

    /// <summary>
    /// Builds the item-use request, serializes it through Message&lt;ItemUseMessage&gt; and sends
    /// it; no local state changes here.
    /// </summary>
    public void UseSpriteItem(uint pos, ulong itemId,uint count = 1) {
        DebugUtil.Log(string.Format("<color=yellow>可激活小精灵，道具id：{0}</color>", itemId));
        CmdItemUseReq cidrq = new CmdItemUseReq();
        cidrq.pos = pos;
        cidrq.itemId = itemId;
        cidrq.count = count;
        byte[] sendata = Message<ItemUseMessage>.Instance.GetData(cidrq);
        Net.NetClient.Instance.SendData(sendata);
    }

    /// <summary>
    /// 显示精灵提示框
    /// </summary>
    public void PropMessageBox(int itemid) {
        // The confirm box shows the item's description; confirm calls UseItem, and cancel calls
        // ClosePropBox, which only logs.
        string itemDesc = MiracleLanguageManager.Instance.GetText(InfoMgr<ItemInfo>.Instance.GetInfo(itemid).des);
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) => {
            box.ShowBox(itemDesc,
            () => {
                UseItem(itemid);
            },
            ClosePropBox);
        });
    }
    public void ConfirmExit() {
        // Sends the equip request for the current selection and shows tip 929 without waiting for
        // a reply.
        EquipSpirit(currentSelectIndex);
        MiracleUIManager.Instance.OpenErrorTips(string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(929).cn), true);
    }
    public void ClosePropBox() {
        DebugUtil.Log("Close Clicked");
    }

    public void OnSpiritGridClick(GameObject go) {
        // Unity's object test is false for null and for destroyed objects, so a stale highlight is
        // skipped.
        if (lastSelectobj) {
            lastSelectobj.transform.GetChild(2).gameObject.SetActive(false);
        }
        go.transform.GetChild(2).gameObject.SetActive(true);
        // The clicked cell's name becomes the selected id before every label and the preview are
        // refreshed.
        currentSelectIndex = uint.Parse(go.name.ToString());
        ShowSpriteProperty((int)currentSelectIndex);
        SetEquipBtnLabelStatue(currentSelectIndex);

        Miracle3DUIModelManager.Instance.CreateSpirit3DModel((int)currentSelectIndex, () => {
            // The preview texture is assigned only once the model manager calls back.
            avatarTexture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
        });
        // Requires a SpiritList entry for the selected id, or the indexer throws.
        endTime = MiracleHero.Instance.OnLineHeroRole.SpiritList[currentSelectIndex];
        string lashNameStr = MiracleLanguageManager.Instance.GetText(InfoMgr<SpiritInfo>.Instance.GetInfo((int)currentSelectIndex).nameId);
        labName.text = lashNameStr;
        lastSelectobj = go;
        // Cancelling first keeps a single repeating timer; the first tick runs at once because the
        // delay is 0.
        CancelInvoke("UpdateTimer");
        InvokeRepeating("UpdateTimer", 0, 1.0f);
    }
    /// <summary>
    /// Shows 558 only when the selection is the equipped spirit and its expiry is not earlier than
    /// server time, e.g. expiry 1000 at time 1000 still shows 558; every other case shows 892.
    /// </summary>
    public void SetEquipBtnLabelStatue(uint endTime = 0) {
        string str;
        if (currentSelectIndex == MiracleHero.Instance.OnLineHeroRole.equipedSpriteId) {
            //判断此精灵是否已经过期了,欲过期时间
            if (MiracleHero.Instance.OnLineHeroRole.SpiritList[currentSelectIndex] < MiracleTime.Instance.CurServerTime) {
                str = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(892).cn; 
            }
            else {
                str = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(558).cn;  
            }
        }
        else {
            str = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(892).cn;  
        }
        labStatue.text = str;
        labStatue.MarkAsChanged();
    }


    /// <summary>
    /// Fills four effect lines: each effect id plus 1000 picks a surface-language name, and
    /// effectParam1 divided by 100 is shown as a percentage in NGUI colour markup, e.g. 1500 shows
    /// 15%.
    /// </summary>
    public void ShowSpriteProperty(int currentSelectIndex) {
        SpiritInfo curInfo = InfoMgr<SpiritInfo>.Instance.GetInfo(currentSelectIndex);

        // For the first three slots an effect id of 0 still shows entry 1000 with 0%.
        if (curInfo.effect[0] == 0) {
            labEffect01.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(curInfo.effect[0] + 1000).cn + "  +[11BA74]" + 0 + "%[-]";
        }
        else {
            labEffect01.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(curInfo.effect[0] + 1000).cn + "  +[11BA74]" + curInfo.effectParam1[0] / 100 + "%[-]";
        }
        if (curInfo.effect[1] == 0) {
            labEffect02.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(curInfo.effect[1] + 1000).cn + "  +[11BA74]" + 0 + "%[-]";
        }
        else {
            labEffect02.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(curInfo.effect[1] + 1000).cn + "  +[11BA74]" + curInfo.effectParam1[1] / 100 + "%[-]";
        }
        if (curInfo.effect[2] == 0) {
            labEffect03.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(curInfo.effect[2] + 1000).cn + "  +[11BA74]" + 0 + "%[-]";
        }
        else {
            labEffect03.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(curInfo.effect[2] + 1000).cn + "  +[11BA74]" + curInfo.effectParam1[2] / 100 + "%[-]";
        }
        // Only the fourth slot is blanked when its effect id is 0.
        if (curInfo.effect[3] == 0) {
            labEffect04.text = "";
        }
        else {
            labEffect04.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(curInfo.effect[3] + 1000).cn + "  +[11BA74]" + curInfo.effectParam1[3] / 100 + "%[-]";
        }
    }


    public void DragAvatar(GameObject go, Vector2 v) {
        // Passes the drag delta to the 3D model manager that owns the preview.
        Miracle3DUIModelManager.Instance.OnDrag(v);
    }


    public void EquipSpirit(uint spiritId) {
        // Sends an equip request with onoff true; local marks and labels change only in
        // EquipSpirtCallBack.
        CmdSpiritEquipOnOffReq spreq = new CmdSpiritEquipOnOffReq();
        spreq.id = spiritId;
        spreq.onoff = true; //equipSpirit
        byte[] sendata = Message<SpiritEquipOnOff>.Instance.GetData(spreq);
        Net.NetClient.Instance.SendData(sendata);
    }

    public void EquipSpirtCallBack(uint index, bool reset = false) {
        // Reset clears every equipped marker and returns early, skipping the stored id and the
        // label update.
        if (reset) {
            foreach (KeyValuePair<int, GameObject> item in SpiritGridList) {
                item.Value.transform.GetChild(1).gameObject.SetActive(false);
            }
            return;
        }
        else {
            // Otherwise only the cell keyed by index keeps its equipped marker.
            foreach (KeyValuePair<int, GameObject> item in SpiritGridList) {
                if (item.Key == index) {
                    item.Value.transform.GetChild(1).gameObject.SetActive(true);
                }
                else {
                    item.Value.transform.GetChild(1).gameObject.SetActive(false);
                }
            }
        }
        // Stores the current selection, not the index argument, then sets the button label to
        // entry 558.
        MiracleHero.Instance.OnLineHeroRole.OnEquipSpiritId = currentSelectIndex;
        labStatue.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(558).cn;  
        labStatue.MarkAsChanged();
    }

    public void SpriteOutDateCallBack(uint index) {
        // Ids without a cell only change the label; cells present are grayed, lose the equipped
        // marker and show the mask.
        if (SpiritGridList.ContainsKey((int)index)) {
            UISprite temp = SpiritGridList[(int)index].transform.GetChild(0).GetComponent<UISprite>();
            temp.atlas = ToolHelper.Instance.ReplaceAtlasGray(temp.atlas);
            SpiritGridList[(int)index].transform.GetChild(1).gameObject.SetActive(false);
            SpiritGridList[(int)index].transform.FindChild("mask").gameObject.SetActive(true);
        }
        labStatue.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(892).cn;
        labStatue.MarkAsChanged();
    }

    public void ShowLeftTime(uint endTime) {
        // The uint difference wraps when expiry has passed, and the int cast turns it negative,
        // e.g. endTime 100 and time 150 give -50, then -51 after the 1 second subtraction.
        ts = new TimeSpan(0, 0, (int)(endTime - MiracleTime.Instance.CurServerTime) - 1);
        if (ts.TotalSeconds <= 0) {
            ts = new TimeSpan(0, 0, 0);
            if (lab_leftTime != null)
                lab_leftTime.text = "";
            // Expired and equipped: clear the equipped id and destroy the orbiting model if it is
            // active; this branch leaves the cell's look as it is.
            if (currentSelectIndex == MiracleHero.Instance.OnLineHeroRole.equipedSpriteId) {
                MiracleHero.Instance.OnLineHeroRole.equipedSpriteId = 0;
                if (SpiritRotateAround.Instance && SpiritRotateAround.Instance.gameObject.activeInHierarchy) {
                    SpiritRotateAround.Instance.gameObject.SetActive(false);
                    Destroy(SpiritRotateAround.Instance.gameObject);
                }
            }
            else {
                // Expired but not equipped: when nothing is equipped, refresh the red point and
                // the offline panel effect, then gray the selected cell.
                if (MiracleHero.Instance.OnLineHeroRole.equipedSpriteId == 0) {
                    SpriteRedPointCheck();
                    if (MiracleOfflineRewardPanel.Instance != null) {
                        MiracleOfflineRewardPanel.Instance.ShowSpriteEffect();
                    }
                }
                SpriteOutDateCallBack(currentSelectIndex);
            }
        }
        else {
            if (lab_leftTime != null) {
                // A day or more uses format 911 with days, hours and minutes.
                if (ts.Days >= 1) {
                    lab_leftTime.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(911).cn, ts.Days, ts.Hours, ts.Minutes);
                }
                else {
                    // Under a day uses format 833 with minutes plus 1, so 3725 seconds (1:02:05)
                    // shows 1 and 3, and 59 seconds shows 0 and 1.
                    lab_leftTime.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(833).cn, ts.Hours, ts.Minutes + 1);
                    // Because spans of zero or less took the branch above, this holds only when ts
                    // is exactly 1 second, i.e. endTime minus server time is 2, while some spirit
                    // is equipped.
                    if (ts.Hours == 0 && ts.Minutes == 0 && ts.Seconds <= 1 && MiracleHero.Instance.OnLineHeroRole.equipedSpriteId != 0) {
                        ShowSpriteOutdateTips();
                        lab_leftTime.text = "";
                        SpriteOutDateCallBack(currentSelectIndex);

                        // When the spirit running out is the equipped one, equip state is cleared,
                        // the offline panels are refreshed if present, and the orbiting model is
                        // destroyed.
                        if (currentSelectIndex == MiracleHero.Instance.OnLineHeroRole.equipedSpriteId) {
                            SpriteRedPointCheck();
                            MiracleHero.Instance.OnLineHeroRole.equipedSpriteId = 0;
                            MiracleHero.Instance.OnLineHeroRole.hasActiveSprite = false;
                            if (MiracleOfflineRewardPanel.Instance != null) {
                                MiracleOfflineRewardPanel.Instance.ShowSpriteEffect();
                            }
                            if (OfflineControler.Instance) {
                                OfflineControler.Instance.ShowSpriteAddProperty();
                            }
                            if (SpiritRotateAround.Instance) {
                                SpiritRotateAround.Instance.gameObject.SetActive(false);
                                DebugUtil.Log("精灵到期，销毁模型:" + SpiritRotateAround.Instance.gameObject.activeInHierarchy);
                                Destroy(SpiritRotateAround.Instance.gameObject);
                            }

                        }
                    }
                }
            }
        }
    }

    public void EndTimeUpdateCallBack(uint index) {
        // Requires a SpiritList entry for index; the countdown then follows that spirit's new
        // expiry.
        endTime = MiracleHero.Instance.OnLineHeroRole.SpiritList[index];
        foreach (KeyValuePair<int, GameObject> item in SpiritGridList) {
            item.Value.transform.GetChild(2).gameObject.SetActive(false);
        }

        //激活精灵后直接使用
        if (SpiritGridList.ContainsKey((int)index)) {
            //更改状态为已经激活过的精灵
            UISprite temp = SpiritGridList[(int)index].transform.GetChild(0).GetComponent<UISprite>();
            temp.atlas = ToolHelper.Instance.ReplaceAtlasNormal(temp.atlas);
            SpiritGridList[(int)index].transform.GetChild(2).gameObject.SetActive(true);
            currentSelectIndex = index;
            SpiritGridList[(int)index].transform.FindChild("mask").gameObject.SetActive(false);
        }
        SpriteRedPointCheck();
    }

    public void UpdateTimer() {
        // Does nothing after the first run, but keeps the grid built if a timer tick comes before
        // Awake's call.
        InitCompoment();
        // Called by name through InvokeRepeating and CancelInvoke, so renaming this method stops
        // the countdown.
        ShowLeftTime(endTime);
    }

    public void OnDisable() {
        ElfPanelOpening = false;
        // Stops the countdown and drops the preview model; lastSelectobj is kept for the next
        // open.
        CancelInvoke("UpdateTimer");
        if (Miracle3DUIModelManager.Instance) {
            Miracle3DUIModelManager.Instance.Destroy3DModel();
        }
    }
    /// <summary>
    /// 检测是否出现精灵过期
    /// </summary>
    public void ShowSpriteOutdateTips() {
        // Does nothing when the hero has no spirits or none is equipped.
        if (MiracleHero.Instance.OnLineHeroRole.SpiritList.Count == 0) {
            return;
        }
        if (MiracleHero.Instance.OnLineHeroRole.equipedSpriteId != 0) {
            if (MiracleHero.Instance.OnLineHeroRole.SpiritList[MiracleHero.Instance.OnLineHeroRole.equipedSpriteId] >
             MiracleTime.Instance.CurServerTime) {
                uint endTime = MiracleHero.Instance.OnLineHeroRole.SpiritList[MiracleHero.Instance.OnLineHeroRole.equipedSpriteId];
                // The > check above keeps this uint difference positive; under 60 seconds left,
                // e.g. 45, a tip shows the spirit's name followed by entry 851.
                if (endTime - MiracleTime.Instance.CurServerTime < 60) {
                    MiracleUIManager.Instance.OpenErrorTips(
                    InfoMgr<LanguageInfo>.Instance.GetInfo(InfoMgr<SpiritInfo>.Instance.GetInfo((int)MiracleHero.Instance.OnLineHeroRole.equipedSpriteId).nameId).cn +
                    InfoMgr<LanguageInfo>.Instance.GetInfo(851).cn, true);
                }
            }
        }
    }


    public void SpriteRedPointCheck() {
        // Notifies the pet UI root only when one is returned; otherwise this does nothing.
        MiracleUIPet spriteUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
        if (spriteUI != null) {
            spriteUI.SpriteOutDateCallback();
        }
    }
}
