/*
 * Builds and drives the alliance activity menu: a scrollable list of main-class buttons, each with
 * a collapsible group of sub buttons, plus seven child activity panels of which RefreshMenu shows
 * at most one. Init finds and initialises the panels, loads the two button prefabs, then calls
 * SubInit, which groups GuildClassInfo rows into buttons. Clicking a main button goes through
 * SelectTagBtn, which updates the highlight and curParentBtnIndex and then calls RefreshMenu.
 * RefreshMenu switches on curParentBtnIndex to pick the panel, and some cases first check a
 * function gate and show an error tip when it is closed. OpenActivyMenu lets a caller set
 * CurParentBtnIndex and then open the matching button.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System;
using ProtoBuf;
using System.Linq;
public class MiracleUIAllienceActivityControl : MonoBehaviour
{
    /// <summary>
    /// Init overwrites all seven of these by finding children of this object by name, so references
    /// assigned in the Inspector are replaced.
    /// </summary>
    public MiracleUIAllenceFightingControl fingtingControl;
    public MiracleUIAllenceInstanceControl instanceControl;
    public MiracleUIAllenceGuardHomeControl guardHomeControl;
    public MiracleUIAllenceDragonCrusadeControl dragControl;
    public MiracleUIAllencePartyControl partyControl;
    public MiracleUIAllenceLuoLanControl luoLanControl;
    public MiracleUIAllianceDragonHegemonyControl dragonHegemonyControl;

    /// <summary>
    /// The grid that holds the main buttons. It is set in SubInit, so OpenActivyMenu cannot run
    /// before the buttons are built.
    /// </summary>
    Transform parentTrans;
    GameObject mainBtnPrfab;
    GameObject subBtnPrfab;
    /// <summary>
    /// Taken from the first sub button SubInit creates. If no main class has sub buttons, both stay
    /// null.
    /// </summary>
    UIAtlas selectAtlas = null;
    UIAtlas unSelectAtlas = null;

    /// <summary>
    /// Maps each main button's renamed "Item" child, which is the object passed to SelectTagBtn, to
    /// the sub buttons under its "Tween" section.
    /// </summary>
    Dictionary<GameObject, List<GameObject>> list = new Dictionary<GameObject, List<GameObject>>();
    /// <summary>
    /// Main buttons toggled on by SelectTagBtn. SelectTagBtn and SetlastSelectTagBtn both add to
    /// and remove from this list.
    /// </summary>
    List<GameObject> haveClickBtn = new List<GameObject>();
    /// <summary>
    /// -1 means no main class has been chosen. In that state RefreshMenu only highlights a button
    /// and matches no panel case.
    /// </summary>
    int curParentBtnIndex = -1;
    public int CurParentBtnIndex
    {
        get { return curParentBtnIndex; }
        set { curParentBtnIndex = value; }
    }
    /// <summary>
    /// When this is non-null, selecting a different main class sets its sprite back to
    /// unSelectAtlas and clears it.
    /// </summary>
    GameObject marketChild;
    /// <summary>
    /// Set at the very start of Init, before any loading, so RefreshMenu runs Init at most once
    /// through this flag.
    /// </summary>
    bool haveInit = false;
    GameObject lastSelectTagBtn;

    public void Init(System.Action openDel = null)
    {
        haveInit = true;
        Transform trans = transform;

        instanceControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceInstanceControl>(trans.Find("AllianceInva").gameObject);
        instanceControl.Init();

        guardHomeControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceGuardHomeControl>(trans.Find("AllianceGuardHome").gameObject);
        guardHomeControl.Init();

        dragControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceDragonCrusadeControl>(trans.Find("AllianceDaGuai").gameObject);
        dragControl.Init();

        partyControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllencePartyControl>(trans.Find("AllianceParty").gameObject);
        partyControl.Init();

        fingtingControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceFightingControl>(trans.Find("AllianceTerritory").gameObject);
        fingtingControl.Init();

        luoLanControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceLuoLanControl>(trans.Find("AllianceLoland").gameObject);
        luoLanControl.Init();

        dragonHegemonyControl=Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllianceDragonHegemonyControl>(trans.Find("AllianceDragonHegemony").gameObject);
        dragonHegemonyControl.gameObject.SetActive(true);

        // dragControl is left out of this hide list and keeps its current active state until a
        // RefreshMenu case sets it.
        ControlGameShow(instanceControl.gameObject, false);
        ControlGameShow(guardHomeControl.gameObject, false);
        ControlGameShow(partyControl.gameObject, false);
        ControlGameShow(fingtingControl.gameObject, false);
        ControlGameShow(luoLanControl.gameObject, false);
        ControlGameShow(dragonHegemonyControl.gameObject,false);

        // The sub prefab is requested inside the main prefab's callback, so SubInit runs only
        // after both prefabs are assigned. If either prefab is already set, no loading happens and
        // SubInit runs directly.
        if (null == mainBtnPrfab && null == subBtnPrfab)
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllienceParBtn", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate (UnityEngine.Object asset)
            {
                mainBtnPrfab = asset as GameObject;
                MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllienceSubBtn", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate (UnityEngine.Object asset1)
                {
                    subBtnPrfab = asset1 as GameObject;
                    SubInit(openDel);

                });
            });
        else
            SubInit(openDel);
    }

    /// <summary>
    /// Groups class rows into main and sub entries, instantiates one main button per main class
    /// with its sub buttons below it, queues a table reposition, and finally calls openDel. Calling
    /// it again adds a second set of buttons.
    /// </summary>
    public void SubInit(System.Action openDel = null)
    {
        List<int> mainClassID = new List<int>();
        List<string> mainClassName = new List<string>();
        Dictionary<int, List<int>> subClassIDDic = new Dictionary<int, List<int>>();
        Dictionary<int, List<string>> subClassNameDic = new Dictionary<int, List<string>>();

        // Sorting by sortID fixes both the order of main buttons (first appearance of each
        // mainClass) and the order of sub buttons within a class.
        List<GuildClassInfo> guildClassInfoList = InfoMgr<GuildClassInfo>.Instance.InfoDic.Values.ToList();
        guildClassInfoList.Sort((a, b) =>
        {
            return a.sortID.CompareTo(b.sortID);
        });

        for (int j = 0; j < guildClassInfoList.Count; j++)
        {
            if (!mainClassID.Contains(guildClassInfoList[j].mainClass))
            {
                mainClassID.Add(guildClassInfoList[j].mainClass); mainClassName.Add(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(guildClassInfoList[j].mainClassNameID));
            }

            // Example: rows (main 2, subClass 0, id 10) then (main 2, subClass 1, id 11) give main
            // 2 the sub list [11]. The first row only creates empty lists, and later rows of the
            // same class are added whatever their subClass.
            if (subClassIDDic.ContainsKey(guildClassInfoList[j].mainClass))
            {
                subClassIDDic[guildClassInfoList[j].mainClass].Add(guildClassInfoList[j].id);
                subClassNameDic[guildClassInfoList[j].mainClass].Add(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(guildClassInfoList[j].subClassNameID));
            }
            else
            {
                List<int> subIDList = new List<int>();
                List<string> subNameList = new List<string>();
                // Only the first row seen for a main class is filtered by subClass > 0. This lets
                // a class with no sub entries still get a main button with an empty group.
                if (guildClassInfoList[j].subClass > 0)
                {
                    subIDList.Add(guildClassInfoList[j].id);
                    subNameList.Add(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(guildClassInfoList[j].subClassNameID));
                }
                subClassIDDic.Add(guildClassInfoList[j].mainClass, subIDList);
                subClassNameDic.Add(guildClassInfoList[j].mainClass, subNameList);
            }
        }

        // The parent of the grid is expected to carry a UIScrollView. With disableDragIfFits set,
        // it does not scroll when all buttons fit.
        parentTrans = transform.Find("PageList/Gride").transform;
        parentTrans.parent.GetComponent<UIScrollView>().disableDragIfFits = true;
        for (int i = 0; i < mainClassID.Count; i++)
        {
            GameObject mainBtn = GameObject.Instantiate(mainBtnPrfab) as GameObject;
            mainBtn.transform.parent = parentTrans.transform;
            mainBtn.transform.localScale = UnityEngine.Vector3.one;
            mainBtn.name = "M_" + mainClassID[i].ToString();

            // The highlight starts off. SetlastSelectTagBtn turns "UI_Bright" on and off under
            // this same "Item" object.
            mainBtn.transform.FindChild("Item/UI_Bright").gameObject.SetActive(false);
            GameObject nor = mainBtn.transform.Find("Item").gameObject;
            // Renaming "Item" to "M_<id>" is what SelectTagBtn parses and what OpenActivyMenu
            // finds with the path "M_<id>/M_<id>".
            nor.name = "M_" + mainClassID[i].ToString();
            nor.transform.Find("Label").GetComponent<UILabel>().text = mainClassName[i];
            nor.transform.Find("UI_Bright/Label").GetComponent<UILabel>().text = mainClassName[i];
            UIEventListener.Get(nor).onClick = SelectTagBtn;

            Transform subSection = mainBtn.transform.Find("Tween").transform;
            List<GameObject> subList = new List<GameObject>();

            // Sub buttons are stacked 60 units apart starting at -25. For j = 0, 1, 2 the y values
            // are -25, -85 and -145.
            float height = -25;

            List<int> idList = subClassIDDic[mainClassID[i]];
            List<string> nameList = subClassNameDic[mainClassID[i]];

            for (int j = 0; j < idList.Count; j++)
            {
                GameObject sub = GameObject.Instantiate(subBtnPrfab) as GameObject;
                sub.transform.parent = subSection.transform;
                sub.transform.localScale = UnityEngine.Vector3.one;
                sub.transform.localPosition = new UnityEngine.Vector3(0, height + (-60) * j, 0);
                // Sub buttons are named "S_<id>". SelectTagBtn only acts on names starting with
                // "M", so clicks on them reach no handler logic here.
                sub.name = "S_" + idList[j].ToString();
                UIEventListener.Get(sub).onClick = SelectTagBtn;
                sub.transform.Find("Label").GetComponent<UILabel>().text = nameList[j];

                subList.Add(sub);
                // The unselected atlas comes from the sub button's own sprite, and the selected
                // one comes from its child "GameObject".
                if (null == unSelectAtlas)
                {
                    unSelectAtlas = sub.GetComponent<UISprite>().atlas;
                }
                if (null == selectAtlas)
                {
                    selectAtlas = sub.transform.Find("GameObject").GetComponent<UISprite>().atlas;
                }
            }
            // Each sub group starts collapsed.
            subSection.gameObject.SetActive(false);
            list.Add(nor, subList);
        }

        // Asks the UITable to lay the new main buttons out again, since they were added after the
        // table's own layout.
        parentTrans.GetComponent<UITable>().repositionNow = true;

        if (null != openDel)
        {
            openDel();
        }
    }


    /// <summary>
    /// Splits the clicked name on '_'. For "M_3", tagStr is ["M","3"] and 3 becomes the main class
    /// index. int.Parse throws if the part after the underscore is not a number.
    /// </summary>
    public void SelectTagBtn(GameObject go)
    {
        string[] tagStr = go.name.Split('_');
        if (tagStr[0].Equals("M", StringComparison.OrdinalIgnoreCase))
        {
            SetlastSelectTagBtn(go);
            // Clicking the current class or a button already in haveClickBtn removes it from the
            // list. Otherwise the button is added and becomes current. Example: with index 2,
            // clicking "M_3" sets index 3, and RefreshMenu shows dragControl.
            if (curParentBtnIndex == int.Parse(tagStr[1]))
            {
                haveClickBtn.Remove(go);
            }
            else if (haveClickBtn.Contains(go))
            {
                haveClickBtn.Remove(go);
            }
            else
            {
                haveClickBtn.Add(go);
                curParentBtnIndex = int.Parse(tagStr[1]);
                if (marketChild != null)
                {
                    UISprite spr = marketChild.GetComponent<UISprite>();
                    spr.atlas = unSelectAtlas;
                    marketChild = null;
                }
            }
            DebugUtil.Log("curParentBtnIndex " + curParentBtnIndex);
            RefreshMenu();
        }
    }

    /// <summary>
    /// Moves the "UI_Bright" highlight from the previous button to go. When the button changes, go
    /// is also taken out of haveClickBtn. Passing the same button again only re-enables its
    /// highlight.
    /// </summary>
    public void SetlastSelectTagBtn(GameObject go)
    {
        if (null != lastSelectTagBtn && lastSelectTagBtn != go)
        {
            lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(false);
            if (haveClickBtn.Contains(go))
            {
                haveClickBtn.Remove(go);
            }
        }

        lastSelectTagBtn = go;
        if (null != lastSelectTagBtn)
        {
            lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Calls SetActive only when the state differs. The test uses activeInHierarchy, so an object
    /// whose parent is inactive is not deactivated itself when hiding.
    /// </summary>
    public void ControlGameShow(GameObject go, bool isShow)
    {
        if (isShow)
        {
            if (go.activeInHierarchy == false)
            {
                go.SetActive(isShow);
            }
        }
        else
        {
            if (go.activeInHierarchy == true)
            {
                go.SetActive(isShow);
            }
        }
    }

    /// <summary>
    /// On first use this runs Init and then goes on to the panel switch. After init, a non-null
    /// openDel is called instead and the method returns without changing panels.
    /// </summary>
    public void RefreshMenu(System.Action openDel = null)
    {
        if (!haveInit)
        {
            Init(openDel);
        }
        else
        {
            if (null != openDel)
            {
                openDel();
                return;
            }
        }
        // With no class chosen, highlights the first key the dictionary enumerates. If list is
        // empty, nothing is highlighted and the index stays -1.
        if (curParentBtnIndex == -1)
        {
            foreach (var v in list)
            {
                SetlastSelectTagBtn(v.Key);
                break;
            }
        }

        // Cases are main class IDs from SubInit's button names. Any other value, including -1,
        // leaves all panels as they are.
        switch (curParentBtnIndex)
        {
            case 2:
                // In gated cases a closed gate shows the gate's condition text as an error tip and
                // leaves the visible panel unchanged.
                if (MiracleFunctionPushManager.Instance.IsFuncPush(349))
                {
                    ControlGameShow(luoLanControl.gameObject, false);
                    ControlGameShow(instanceControl.gameObject, false);
                    ControlGameShow(guardHomeControl.gameObject, true);
                    ControlGameShow(dragControl.gameObject, false);
                    ControlGameShow(partyControl.gameObject, false);
                    ControlGameShow(fingtingControl.gameObject, false);
                    ControlGameShow(dragonHegemonyControl.gameObject, false);
                    guardHomeControl.ShowMenu();
                    guardHomeControl.SetOpenTime();
                }
                else
                {
                    string tipsStr = MiracleFunctionPushManager.Instance.GetCondition(349);
                    MiracleUIManager.Instance.OpenErrorTips(tipsStr);
                }
                break;

            case 3:
                ControlGameShow(luoLanControl.gameObject, false);
                ControlGameShow(instanceControl.gameObject, false);
                ControlGameShow(guardHomeControl.gameObject, false);
                ControlGameShow(dragControl.gameObject, true);
                ControlGameShow(partyControl.gameObject, false);
                ControlGameShow(fingtingControl.gameObject, false);
                ControlGameShow(dragonHegemonyControl.gameObject, false);
                dragControl.ShowMenu();
                break;

            case 4:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(348))
                {
                    ControlGameShow(luoLanControl.gameObject, false);
                    ControlGameShow(instanceControl.gameObject, true);
                    ControlGameShow(guardHomeControl.gameObject, false);
                    ControlGameShow(dragControl.gameObject, false);
                    ControlGameShow(partyControl.gameObject, false);
                    ControlGameShow(fingtingControl.gameObject, false);
                    ControlGameShow(dragonHegemonyControl.gameObject, false);
                    instanceControl.ShowMenu();
                    instanceControl.SetOpenTime();
                }
                else
                {
                    string tipsStr = MiracleFunctionPushManager.Instance.GetCondition(348);
                    MiracleUIManager.Instance.OpenErrorTips(tipsStr);
                }
                break;

            case 5:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(347))
                {
                    ControlGameShow(luoLanControl.gameObject, false);
                    ControlGameShow(instanceControl.gameObject, false);
                    ControlGameShow(guardHomeControl.gameObject, false);
                    ControlGameShow(dragControl.gameObject, false);
                    ControlGameShow(partyControl.gameObject, true);
                    ControlGameShow(fingtingControl.gameObject, false);
                    ControlGameShow(dragonHegemonyControl.gameObject, false);

                    partyControl.ShowMenu();
                }
                else
                {
                    string tipsStr = MiracleFunctionPushManager.Instance.GetCondition(347);
                    MiracleUIManager.Instance.OpenErrorTips(tipsStr);
                }
                break;

            case 6:
                ControlGameShow(luoLanControl.gameObject, false);
                ControlGameShow(instanceControl.gameObject, false);
                ControlGameShow(guardHomeControl.gameObject, false);
                ControlGameShow(dragControl.gameObject, false);
                ControlGameShow(partyControl.gameObject, false);
                ControlGameShow(fingtingControl.gameObject, true);
                ControlGameShow(dragonHegemonyControl.gameObject, false);
                fingtingControl.ShowMenu();
                break;
            case 7:
                ControlGameShow(luoLanControl.gameObject, true);
                ControlGameShow(instanceControl.gameObject, false);
                ControlGameShow(guardHomeControl.gameObject, false);
                ControlGameShow(dragControl.gameObject, false);
                ControlGameShow(partyControl.gameObject, false);
                ControlGameShow(fingtingControl.gameObject, false);
                ControlGameShow(dragonHegemonyControl.gameObject, false);
                luoLanControl.ShowMenu();
                break;
            // This case only switches visibility and makes no ShowMenu call on the panel.
            case 8:
                ControlGameShow(luoLanControl.gameObject, false);
                ControlGameShow(instanceControl.gameObject, false);
                ControlGameShow(guardHomeControl.gameObject, false);
                ControlGameShow(dragControl.gameObject, false);
                ControlGameShow(partyControl.gameObject, false);
                ControlGameShow(fingtingControl.gameObject, false);
                ControlGameShow(dragonHegemonyControl.gameObject, true);
                break;
        }
    }

    /// <summary>
    /// Expects CurParentBtnIndex to be set first. If no button matches that index, the highlight is
    /// left alone but RefreshMenu still runs for the index.
    /// </summary>
    public void OpenActivyMenu()
    {
        // The outer main button is named "M_<id>", and so is its renamed "Item" child, which is
        // the key used in list.
        Transform targetTrans = parentTrans.Find("M_" + curParentBtnIndex.ToString() + "/" + "M_" + curParentBtnIndex.ToString());
        GameObject target = null != targetTrans ? targetTrans.gameObject : null;
        if (null != target)
        {
            SetlastSelectTagBtn(target);
        }
        RefreshMenu();
        return;
    }
}
