/*
 * Runs an NGUI dialogue window with three views under one root: a bubble chat (TaskChat) that
 * steps through lines on click, a task panel (TaskDialogue/Task) that shows either reward items or
 * a new task with a go button, and an NPC function menu (SpecialDialogue) with task-commit and
 * feature links. Init must run first because it caches every child object and wires the click
 * handlers that the other methods use. NPC and player-occupation portraits load as asset bundles
 * in callbacks, and the names last assigned are kept so that a changed icon releases the old
 * bundle and OnDisable releases both. Task ids, commits and item details go through
 * MiracleTaskMoveControl, and closing refreshes tasks and hides the panel through
 * MiracleUIManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MiracleNpcDialogueManager : MonoBehaviour
{
    private GameObject rewardObj;
    private GameObject rewardBox1;
    /// <summary>
    /// Player portrait inside the task panel. The reward view shows it only when the end NPC has no
    /// chat icon, and ShowCurPlayerIcon fills the same object by looking it up again.
    /// </summary>
    private UITexture reward_playerSpr;
    /// <summary>
    /// Init assigns this the same label object as npcNameLab, so text written through either field
    /// appears on the NPC panel.
    /// </summary>
    private UILabel rNpcNameLab;
    private UIGrid itemGrid;
    /// <summary>
    /// Three reward slots (UI_Item03 to UI_Item05). Index i here matches index i in itemsColor,
    /// which holds each slot's quality background.
    /// </summary>
    private GameObject[] itemsObj;
    private UISprite[] itemsColor;

    private UILabel expLab;
    private UILabel glodLab;
    private UILabel taskNameLab;
    private UILabel taskDialogueLab;

    private GameObject rewardItemsBox;
    private GameObject goBtn;
    /// <summary>
    /// Collider of the get-reward button. It is disabled while a commit is pending so that repeated
    /// clicks cannot send the commit again.
    /// </summary>
    private BoxCollider getCollider;


    private GameObject chatObj;
    private UITexture playerSpr;
    private UILabel playerNameLab;
    private UILabel chatLab;
    /// <summary>
    /// Index into chatMsg of the line currently shown.
    /// </summary>
    private int curWords = 0;

    private GameObject npcTextureObj;
    private UITexture npcSpr;
    private UILabel npcNameLab;

    private GameObject npcChatObj;
    private UILabel nContentLab;
    private UILabel nTaskObj;
    private UILabel nLinkObj;

    bool haveInit = false;
    /// <summary>
    /// Segments of the current chat, split on '|'. Each segment is "speaker#textId".
    /// </summary>
    private string[] chatMsg;

    private NpcType npcType;

    /// <summary>
    /// Bundle names currently assigned to the NPC and player textures. They let an unchanged icon
    /// skip a reload and let a replaced icon's bundle be released.
    /// </summary>
    private string lastNpcIconName;
    private string lastPlayerIconName;
    /// <summary>
    /// NPC instance id from the last ShowNpcChat(NpcInfo, uint). It is sent with the Pandora
    /// trigger request.
    /// </summary>
    private uint curNpcID;
    /// <summary>
    /// Looks up children by fixed paths, so a renamed prefab node makes Find return null and the
    /// following GetComponent throw. The haveInit flag makes repeat calls return at once.
    /// </summary>
    public void Init()
    {
        if (haveInit) return;
        Transform allchild = this.transform;
        chatObj = allchild.Find("TaskChat").gameObject;
        playerSpr = chatObj.transform.Find("Playerpics").GetComponent<UITexture>();
        playerNameLab = chatObj.transform.Find("Playerpics/Label_PlayerName").GetComponent<UILabel>();
        chatLab = chatObj.transform.Find("Label").GetComponent<UILabel>();
        UIEventListener chatBg = UIEventListener.Get(chatObj.transform.Find("UI_ChatBG").gameObject);
        // Clicking the chat background advances the chat one line, or ends it after the last line.
        chatBg.onClick = HidenNpcChat;
        chatObj.SetActive(false);

        //NPC头像
        npcTextureObj = allchild.Find("NPCPanel").gameObject;
        npcSpr = npcTextureObj.transform.Find("NPCpics").GetComponent<UITexture>();
        npcNameLab = npcSpr.transform.Find("Label_NPCName").GetComponent<UILabel>();


        rewardObj = allchild.Find("TaskDialogue").gameObject;
        rewardBox1 = rewardObj.transform.Find("Task").gameObject;
        reward_playerSpr = rewardBox1.transform.Find("Playerpics").GetComponent<UITexture>();
        rewardItemsBox = rewardBox1.transform.Find("RewardItem").gameObject;
        goBtn = rewardBox1.transform.Find("UI_GoBtn").gameObject;

        // The task panel shares the NPC panel's name label instead of having its own.
        rNpcNameLab = npcNameLab;
        expLab = rewardBox1.transform.Find("RewardItem/GameObject/UI_Item01/Label").GetComponent<UILabel>();
        // The backgrounds of the exp and gold slots are hidden; only the item slots use quality
        // backgrounds.
        rewardBox1.transform.Find("RewardItem/GameObject/UI_Item01/Bg").gameObject.SetActive(false);
        glodLab = rewardBox1.transform.Find("RewardItem/GameObject/UI_Item02/Label").GetComponent<UILabel>();
        rewardBox1.transform.Find("RewardItem/GameObject/UI_Item02/Bg").gameObject.SetActive(false);

        taskNameLab = rewardBox1.transform.Find("Label_TaskName").GetComponent<UILabel>();
        taskDialogueLab = rewardBox1.transform.Find("Label_TaskDialogue").GetComponent<UILabel>();

        itemGrid = rewardBox1.transform.Find("RewardItem/GameObject").GetComponent<UIGrid>();
        itemsObj = new GameObject[3]; itemsColor = new UISprite[3];
        for (int i = 0; i < 3; i++)
        {
            // Slot names start at 03 because 01 and 02 are the exp and gold slots. For example, i
            // = 0 finds UI_Item03 and i = 2 finds UI_Item05.
            itemsObj[i] = rewardBox1.transform.Find("RewardItem/GameObject/UI_Item0" + (i + 3).ToString()).gameObject;
            itemsColor[i] = itemsObj[i].transform.Find("Bg").GetComponent<UISprite>();
        }

        // Clicking the decorative background closes any open item detail popup.
        UIEventListener.Get(rewardObj.transform.Find("UI_DialogueBG/DecoBG").gameObject).onClick = MiracleTaskMoveControl.Instance.CloseItemDetial;

        UIEventListener close = UIEventListener.Get(rewardObj.transform.Find("UI_ClosedBtn").gameObject);
        close.onClick = CloseReward;

        UIEventListener getReward = UIEventListener.Get(rewardItemsBox.transform.Find("UI_GetBtn").gameObject);
        // The collider is cached here so ControlGoBetCollder can toggle it later.
        this.getCollider = getReward.GetComponent<BoxCollider>();
        getReward.onClick = GetReward;

        UIEventListener goBtnListener = UIEventListener.Get(goBtn.gameObject);
        goBtnListener.onClick = ContinueNewTask;
		#region NPC对话


        npcChatObj = rewardObj.transform.Find("SpecialDialogue").gameObject;
        nContentLab = npcChatObj.transform.Find("Label_Dialogue").GetComponent<UILabel>();
        nTaskObj = npcChatObj.transform.Find("Label_TaskBtn").GetComponent<UILabel>();
        nLinkObj = npcChatObj.transform.Find("Label_LinkBtn").GetComponent<UILabel>();
        UIEventListener taskBtn = UIEventListener.Get(nTaskObj.gameObject);
        taskBtn.onClick = LinkToTask;
        UIEventListener linkBtn = UIEventListener.Get(nLinkObj.gameObject);
        linkBtn.onClick = OtherLink;
        npcChatObj.SetActive(false);

        // The chat, reward and function-menu views start hidden. The NPC portrait panel keeps
        // whatever state the scene gave it.
        rewardObj.SetActive(false);
        #endregion
        haveInit = true;
    }

    /// <summary>
    /// Plays a scripted conversation. msg is split on '|' into lines, and the first line is shown
    /// at once. The reward panel is hidden so that chat is the only view. The NPC and player
    /// portraits are then refreshed from npcIcon and the hero's occupation.
    /// </summary>
    public void ShowNpcChat(string msg, string npcName, bool isEndNpcChat, string npcIcon)
    {
        curWords = 0;
        if (isEndNpcChat)
        {
            chatMsg = msg.Split('|');
            if (!chatObj.activeSelf) chatObj.SetActive(true);
            npcNameLab.text = npcName;
            rNpcNameLab.text = npcName;
            // The line count is stored before UpdateNpcChat so that HidenNpcChat knows where the
            // chat ends. A msg with no '|' yields a single line.
            chatLastWords = chatMsg.Length; UpdateNpcChat();
        }
        else
        {
            chatMsg = msg.Split('|');
            if (!chatObj.activeSelf) chatObj.SetActive(true);
            npcNameLab.text = npcName;
            rNpcNameLab.text = npcName;
            chatLastWords = chatMsg.Length; UpdateNpcChat();
        }
        // With the reward panel hidden and the chat shown, NpcDialogueIsShow returns true, which
        // the portrait logic below relies on.
        if (rewardObj.activeSelf)
            rewardObj.SetActive(false);

        playerNameLab.text = MiracleHero.Instance.OnLineHeroRole.name;

        #region NPC Texture
        // An empty icon name hides the NPC portrait panel for this chat.
        if (string.IsNullOrEmpty(npcIcon))
        {
            ShowNPCTexture(false);
        }
        else if (lastNpcIconName != npcIcon || npcSpr.mainTexture == null)
        {
            MiracleResourceManager.Instance.LoadAssetBundle(npcIcon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
            {
                // UnityEngine.Object's null check is true once this component is destroyed. In
                // that case the bundle just loaded is released instead of assigned.
                if (this != null)
                {
                    // Visibility is decided when the load finishes, so it reflects which views are
                    // open at that moment rather than at the call.
                    ShowNPCTexture(NpcDialogueIsShow());
                    Texture icon = asset as Texture;
                    if (icon != null)
                    {
                        // The previous bundle is released only when it holds a different texture
                        // under a different name. This keeps a reload of the same icon from
                        // freeing the texture it is about to assign.
                        if (npcSpr.mainTexture != null && npcSpr.mainTexture != icon && !string.IsNullOrEmpty(lastNpcIconName) && lastNpcIconName != npcIcon)
                            MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastNpcIconName, MiracleEnumType.TargetType.TEXTURE, false);
                        npcSpr.mainTexture = icon;
                        lastNpcIconName = npcIcon;
                        icon = null;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture " + npcIcon);
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(npcIcon, MiracleEnumType.TargetType.TEXTURE);
                }
            });
        }
        else
        {
            ShowNPCTexture(NpcDialogueIsShow());
        }
        #endregion

        #region   Player Texture
        // curOcc starts at -1, so the first chat always loads the player icon. Later chats reload
        // only if the occupation changed or the texture was cleared.
        if (curOcc != MiracleHero.Instance.OnLineHeroRole.occupation || null == playerSpr.mainTexture)
        {
            curOcc = MiracleHero.Instance.OnLineHeroRole.occupation;
            OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(MiracleHero.Instance.OnLineHeroRole.occupation);
            MiracleResourceManager.Instance.LoadAssetBundle(
                occInfo.chatIcon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture),
                (asset) =>
                {
                    if (this != null)
                    {
                        Texture icon = asset as Texture;
                        if (icon != null)
                        {
                            if (playerSpr.mainTexture != null && playerSpr.mainTexture != icon && !string.IsNullOrEmpty(lastPlayerIconName) && lastPlayerIconName != occInfo.chatIcon)
                                MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastPlayerIconName, MiracleEnumType.TargetType.TEXTURE, false);
                            playerSpr.mainTexture = icon;
                            lastPlayerIconName = occInfo.chatIcon;
                            icon = null;
                        }
                        else
                        {
                            Debug.LogError("cant find npc icon in Resources/Texture " + occInfo.chatIcon);
                        }
                    }
                    else
                    {
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle(occInfo.chatIcon, MiracleEnumType.TargetType.TEXTURE);
                    }
                });
        }
        #endregion
    }
    /// <summary>
    /// Clearing the name makes the next NPC icon request load again after a scene change. The old
    /// bundle is not released here.
    /// </summary>
    void OnLevelWasLoaded()
    {
        lastNpcIconName = null;
    }
    /// <summary>
    /// Click handler for the close button. It refreshes tasks, then hides everything and resets the
    /// target panel to UINone.
    /// </summary>
    public void CloseReward(GameObject go)
    {
        MiracleTaskManager.Instance.RefreshTasks(false);
        HidenNPCDialogueObj();
    }
    /// <summary>
    /// When haveNextTask is true, the target-panel reset is skipped so the next task's panel is not
    /// overridden.
    /// </summary>
    public void CloseNpcReward(bool haveNextTask)
    {
        MiracleTaskManager.Instance.RefreshTasks(false);
        HidenNPCDialogueObj(!haveNextTask);
    }
    /// <summary>
    /// Commits the finished task after a bag-space check. The button collider stays off until
    /// DelayShowOtherUI runs or another view re-enables it.
    /// </summary>
    public void GetReward(GameObject go)
    {
        // itemCount was set by ShowNpcReward. For example, two reward items and one free slot show
        // error tip 90001311 and commit nothing.
        if ((int)MiracleHero.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < itemCount)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90001311), true);
            return;
        }
        ControlGoBetCollder(false);
        // Only normal and alliance task classes send a commit. For any other class, the collider
        // is still disabled and the fallback timer still starts.
        if (MiracleTaskMoveControl.Instance.taskClass == MiracleEnumType.TaskClassEnum.NromalTask)
        {
            MiracleTaskMoveControl.Instance.CommitTaskFinish();
        }
        else if (MiracleTaskMoveControl.Instance.taskClass == MiracleEnumType.TaskClassEnum.AllienceTask)
        {
            MiracleAllienceData.Instance.CommitTaskFinish();
        }

        // Fallback timer. According to its log, it hides the window if no commit-success notice
        // arrives within 3.5 seconds. StopDelayShowOtherUI cancels it.
        Invoke("DelayShowOtherUI", 3.5f);
    }
    /// <summary>
    /// Runs from the timer or by a direct call. It re-enables the get button, closes the reward
    /// view and makes sure the GameUI root panel's alpha is back at 1.
    /// </summary>
    public void DelayShowOtherUI()
    {
        DebugUtil.Log("DelayShowOtherUI 发送提交任务协议后后  3.5s没有收提交成功通知 开启隐藏界面");
        // Cancelling here keeps a direct call from being followed by a second, scheduled run.
        if (IsInvoking("DelayShowOtherUI")) CancelInvoke("DelayShowOtherUI");
        ControlGoBetCollder(true);
        CloseReward(null);
        UIPanel uiRoot = MiracleUIManager.Instance.GetUIRoot<UIPanel>(MiracleEnumType.UIType.GameUI);
        if (null != uiRoot && uiRoot.alpha != 1f)
            uiRoot.alpha = 1f;
    }
    public void StopDelayShowOtherUI()
    {
        if (IsInvoking("DelayShowOtherUI")) CancelInvoke("DelayShowOtherUI");
    }
    bool isNpcMenuOpenItem = false;
    /// <summary>
    /// Marks that an item detail was opened from this menu, then hands the clicked slot to
    /// MiracleTaskMoveControl. OnDisable clears the flag.
    /// </summary>
    public void ShowItemDetial(GameObject go)
    {
        isNpcMenuOpenItem = true;
        MiracleTaskMoveControl.Instance.ShowItemDetial2(go);
    }

    /// <summary>
    /// Number of positive item ids in the last ShowNpcReward call. GetReward compares it with the
    /// free bag slots.
    /// </summary>
    int itemCount = 0;
    /// <summary>
    /// Shows the reward view for MiracleTaskMoveControl.taskID. items and count are parallel
    /// arrays, and ids of 0 or less are skipped. Example: items {101, 0, 205} with count {1, 0, 5}
    /// gives itemCount 2 and slots showing 101 (blank label) and 205 (formatted 5), with the third
    /// slot hidden.
    /// </summary>
    public void ShowNpcReward(int[] items, int[] count)
    {
        rewardObj.SetActive(true);
        if (!rewardItemsBox.activeSelf) rewardItemsBox.SetActive(true);
        if (!rewardBox1.activeSelf) rewardBox1.SetActive(true);
        ControlGoBetCollder(true);
        if (npcChatObj.activeSelf)
        {
            // Hiding the function menu also drops any pending commit id, so LinkToTask does
            // nothing until the menu is rebuilt.
            npcChatObj.SetActive(false); commitTaskId = -1;
        }
        if (goBtn.activeSelf) goBtn.SetActive(false);
       itemCount = 0;
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] > 0)
                itemCount++;
        }
        int[] tempItems = new int[itemCount];
        int[] tempCount = new int[itemCount];
        int index = 0;
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] > 0)
            {
                tempItems[index] = items[i];
                tempCount[index] = count[i];
                index++;
            }
        }

        // Only three slots exist. Compacted items beyond the third are still counted in itemCount
        // but not displayed.
        for (int i = 0; i < itemsObj.Length; i++)
        {
            if (i < tempItems.Length)
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(tempItems[i]);
                if (!itemsObj[i].gameObject.activeSelf)
                    itemsObj[i].gameObject.SetActive(true);

                UISprite itemicon = itemsObj[i].GetComponent<UISprite>();

                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, itemicon);

                {
                    // The lock child exists only on some slots, so it is found first. It is shown
                    // only for atlasType 1.
                    if (itemicon.transform.FindChild("UI_PetLock") != null)
                        itemicon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1 ? true : false);
                }

                itemicon.spriteName = itemInfo.icon;
                // A count of exactly 1 shows no number. Other counts go through ComMaxCoinExp with
                // the item id.
                itemsObj[i].transform.Find("Label").GetComponent<UILabel>().text = tempCount[i] == 1 ? string.Empty : Singleton<ToolHelper>.Instance.ComMaxCoinExp(itemInfo.itemId, tempCount[i]);
                // The slot is renamed "itemId-3", for example 2005 becomes "2005-3". This is the
                // object ShowItemDetial receives on click.
                itemsObj[i].name = itemInfo.itemId.ToString() + "-3";

                UIEventListener listener = UIEventListener.Get(itemsObj[i].gameObject);
                listener.onClick = ShowItemDetial;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, itemsColor[i], null);
            }
            else
            {
                itemsObj[i].gameObject.SetActive(false);
            }
        }

        TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(MiracleTaskMoveControl.Instance.taskID);
        taskNameLab.text = MiracleTaskMoveControl.Instance.GetTaskContent(task, false);
        taskDialogueLab.text = MiracleLanguageManager.Instance.GetText(750);
        expLab.text = task.expAward.ToString();
        // The gold slot is hidden when the task gives no coins. Its label is still written.
        glodLab.transform.parent.gameObject.SetActive(task.coinAward > 0);
        glodLab.text = task.coinAward.ToString();

        NpcInfo npc = InfoMgr<NpcInfo>.Instance.GetInfo(task.endNpc);
        // The end NPC's chat icon decides which portrait the reward view shows: the NPC panel when
        // an icon exists, otherwise the player's occupation icon inside the task panel.
        bool showNPCTexture = npc != null && !string.IsNullOrEmpty(npc.chaticon);

        ControlGameObjIsShow(reward_playerSpr.gameObject, !showNPCTexture);
        #region NPC Texture
        if (showNPCTexture)
        {
            if (!npcTextureObj.activeSelf)
                npcTextureObj.SetActive(true);

            if (lastNpcIconName != npc.chaticon || npcSpr.mainTexture == null)
            {
                MiracleResourceManager.Instance.LoadAssetBundle(npc.chaticon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
                {
                    if (this != null)
                    {
                        ShowNPCTexture(NpcDialogueIsShow());
                        Texture icon = asset as Texture;
                        if (icon != null)
                        {
                            if (npcSpr.mainTexture != null && npcSpr.mainTexture != icon && !string.IsNullOrEmpty(lastNpcIconName) && lastNpcIconName != npc.chaticon)
                                MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastNpcIconName, MiracleEnumType.TargetType.TEXTURE, false);
                            npcSpr.mainTexture = icon;
                            lastNpcIconName = npc.chaticon;
                            icon = null;
                        }
                        else
                        {
                            Debug.LogError("cant find npc icon in Resources/Texture " + npc.chaticon);
                        }
                    }
                    else
                    {
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle(npc.chaticon, MiracleEnumType.TargetType.TEXTURE);
                    }
                });
            }
            else
            {
                ShowNPCTexture(NpcDialogueIsShow());
            }
        }
        else
        {
            // No NPC icon, so the NPC panel is hidden and the occupation icon loads into
            // reward_playerSpr. Its name is tracked in the same lastPlayerIconName that the chat
            // portrait uses.
            ShowNPCTexture(false);
            OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(MiracleHero.Instance.OnLineHeroRole.occupation);
            MiracleResourceManager.Instance.LoadAssetBundle(occInfo.chatIcon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
            {
                if (this != null)
                {
                    Texture icon = asset as Texture;
                    if (icon != null)
                    {
                        if (reward_playerSpr.mainTexture != null && reward_playerSpr.mainTexture != icon && !string.IsNullOrEmpty(lastPlayerIconName) && lastPlayerIconName != occInfo.chatIcon)
                            MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastPlayerIconName, MiracleEnumType.TargetType.TEXTURE, false);
                        reward_playerSpr.mainTexture = icon;
                        lastPlayerIconName = occInfo.chatIcon;
                        icon = null;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture " + occInfo.chatIcon);
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(occInfo.chatIcon, MiracleEnumType.TargetType.TEXTURE);
                }
            });
        }
        #endregion
        // The grid is repositioned now, and again 0.2 seconds later through DelayGrideTimes, after
        // the slots' active states and sprites have changed.
        itemGrid.repositionNow = true;

        base.Invoke("DelayGrideTimes", 0.2f);
    }

    public void DelayGrideTimes()
    {
        itemGrid.repositionNow = true;
    }

    /// <summary>
    /// Total lines in the current chat. It starts at -1 and is set by ShowNpcChat(string, ...).
    /// </summary>
    int chatLastWords = -1;
    /// <summary>
    /// Shows chatMsg[curWords]. The part before '#' picks the portrait (0 shows the NPC and hides
    /// the player, 1 does the reverse, anything else leaves both as they are). The part after it is
    /// a language text id. Example: "1#1202" shows text 1202 with the player portrait.
    /// </summary>
    public void UpdateNpcChat()
    {
        string chatWordMsg = chatMsg[curWords];//获取对话内容
        string[] chatText = chatWordMsg.Split('#');
        if (chatText.Length > 1)
        {
            // int.Parse throws on a non-numeric part. A segment without '#' only logs and leaves
            // the previous text on screen.
            chatLab.text = MiracleLanguageManager.Instance.GetText(int.Parse(chatText[1]));
            if (int.Parse(chatText[0]) == 0)//npc
            {
                if (!npcSpr.gameObject.activeSelf)
                    npcSpr.gameObject.SetActive(true);
                if (playerSpr.gameObject.activeSelf)
                {
                    playerSpr.gameObject.SetActive(false);
                }
            }
            else if (int.Parse(chatText[0]) == 1)//玩家
            {
                if (npcSpr.gameObject.activeSelf)
                    npcSpr.gameObject.SetActive(false);
                if (!playerSpr.gameObject.activeSelf)
                {
                    playerSpr.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            DebugUtil.Log("cant not find " + curWords + " task id " + MiracleTaskMoveControl.Instance.taskID);
        }
    }

    /// <summary>
    /// Advances one line per click until the last line, then restores both portraits, hides the
    /// bubble and calls EndNpcChat. With chatLastWords 2, the first click moves curWords to 1 and
    /// the second click ends the chat.
    /// </summary>
    public void HidenNpcChat(GameObject go)//隐藏NPC气泡框
    {
        if (curWords + 1 >= chatLastWords)
        {
            if (!npcSpr.gameObject.activeSelf)
                npcSpr.gameObject.SetActive(true);
            if (!playerSpr.gameObject.activeSelf)
            {
                playerSpr.gameObject.SetActive(true);
            }
            if (chatObj.activeSelf)
                chatObj.SetActive(false);
            MiracleTaskMoveControl.Instance.EndNpcChat();
        }
        else
        {
            curWords++;
            UpdateNpcChat();
        }
    }

    /// <summary>
    /// Hides the chat and reward views and the NPC portrait, and closes item details.
    /// isUIShowTargetPanle false skips resetting the target panel to UINone.
    /// </summary>
    public void HidenNPCDialogueObj(bool isUIShowTargetPanle = true)
    {
        if (rewardObj.activeSelf)
            rewardObj.SetActive(false);
        if (chatObj.activeSelf)
        {
            chatObj.SetActive(false);
        }
        ShowNPCTexture(false);
        MiracleTaskMoveControl.Instance.CloseItemDetial(null);
        if (isUIShowTargetPanle)
            MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINone);

        // During a story, the panel is shown and then closed through ClosePanel. Otherwise it is
        // only hidden with HidePanel.
        if (MiracleHero.Instance.OnLineHeroRole.isInStory)
        {
            MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINPCDialogue);
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINPCDialogue);
        }
        else
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINPCDialogue);
        }
    }
    /// <summary>
    /// Calls Init so it works before the window is set up. It returns true when exactly one of the
    /// reward view and the chat view is active, and false when both or neither are.
    /// </summary>
    public bool NpcDialogueIsShow()
    {
        Init();

        return !(rewardObj.activeSelf == chatObj.activeSelf);
    }

    /// <summary>
    /// Shows the task panel with the go button instead of rewards, for the current task. The NPC
    /// portrait comes from the task's start NPC, and the player icon is used when that NPC or its
    /// icon is missing.
    /// </summary>
    public void ShowNewTaskInfo()
    {
        rewardObj.SetActive(true);

        if (!rewardBox1.activeSelf) rewardBox1.SetActive(true);
        rewardItemsBox.SetActive(false);
        npcChatObj.SetActive(false); chatObj.SetActive(false); goBtn.SetActive(true);
        ControlGoBetCollder(true);
        TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(MiracleTaskMoveControl.Instance.taskID);

        // When the current task's class is not 1 and the hero holds a normal-class task, the
        // shared taskID is switched to that normal task before anything is shown.
        if (task != null && task.taskClass != 1)
        {
            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.IsHaveClassByType(TaskClass.Task_Class_Normal))
            {
                MiracleTaskMoveControl.Instance.taskID = MiracleHero.Instance.OnLineHeroRole.HeroTask.GetTaskIdByClass(TaskClass.Task_Class_Normal);
                task = InfoMgr<TaskInfo>.Instance.GetInfo(MiracleTaskMoveControl.Instance.taskID);
                DebugUtil.Log("Re set cur normal task id " + MiracleTaskMoveControl.Instance.taskID);
            }
        }

        if (task != null)
        {
            taskNameLab.text = MiracleTaskMoveControl.Instance.GetTaskContent(task, false);
            taskDialogueLab.text = MiracleTaskMoveControl.Instance.GetTaskDetail(task);

            NpcInfo npc = InfoMgr<NpcInfo>.Instance.GetInfo(task.startNpc);
            if (npc != null)
            {
                // Only the start NPC's name is written here. When the NPC is missing, the name
                // label is cleared below.
                rNpcNameLab.text = MiracleLanguageManager.Instance.GetText(npc.nameLanID);

                #region NPC Texture
                if (!string.IsNullOrEmpty(npc.chaticon))
                {
                    if (lastNpcIconName != npc.chaticon || npcSpr.mainTexture == null)
                    {
                        MiracleResourceManager.Instance.LoadAssetBundle(npc.chaticon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
                        {
                            if (this != null)
                            {
                                ShowNPCTexture(NpcDialogueIsShow());
                                Texture icon = asset as Texture;
                                if (icon != null)
                                {
                                    if (npcSpr.mainTexture != null && npcSpr.mainTexture != icon && !string.IsNullOrEmpty(lastNpcIconName) && lastNpcIconName != npc.chaticon)
                                        MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastNpcIconName, MiracleEnumType.TargetType.TEXTURE, false);
                                    npcSpr.mainTexture = icon;
                                    lastNpcIconName = npc.chaticon;
                                    icon = null;
                                }
                                else
                                {
                                    Debug.LogError("cant find npc icon in Resources/Texture " + npc.chaticon);
                                }
                            }
                            else
                            {
                                MiracleResourceManager.Instance.RemoveLoadAssetBundle(npc.chaticon, MiracleEnumType.TargetType.TEXTURE);
                            }
                        });
                    }
                    else
                    {
                        ShowNPCTexture(NpcDialogueIsShow());
                    }
                }
                else
                {
                    ShowCurPlayerIcon();
                }
                #endregion
            }
            else
            {
                rNpcNameLab.text = string.Empty;
                ShowCurPlayerIcon();
            }
        }
        else
        {
            // A missing task leaves the labels unchanged, but the panel is still made the target
            // panel below.
            DebugUtil.LogError("task id " + MiracleTaskMoveControl.Instance.taskID);
        }

        DebugUtil.LogWarning("ShowNewTaskInfo  UIShowTargetPanle UINPCDialogue");
        MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINPCDialogue);
    }
    /// <summary>
    /// Loads the occupation chat icon into the task panel's Playerpics, which is the same object as
    /// reward_playerSpr. It uses the same release-previous rule as the other portrait loads.
    /// </summary>
    public void ShowCurPlayerIcon()
    {
        OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(MiracleHero.Instance.OnLineHeroRole.occupation);
        MiracleResourceManager.Instance.LoadAssetBundle(
        occInfo.chatIcon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture),
        (asset) =>
        {
            if (this != null)
            {
                Texture icon = asset as Texture;
                if (icon != null)
                {
                    // This local shadows the playerSpr field and refers to the task panel's
                    // portrait, not the chat portrait.
                    UITexture playerSpr = rewardBox1.transform.Find("Playerpics").GetComponent<UITexture>();
                    if (playerSpr.mainTexture != null && playerSpr.mainTexture != icon && !string.IsNullOrEmpty(lastPlayerIconName) && lastPlayerIconName != occInfo.chatIcon)
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastPlayerIconName, MiracleEnumType.TargetType.TEXTURE, false);
                    playerSpr.mainTexture = icon;
                    lastPlayerIconName = occInfo.chatIcon;
                    icon = null;
                }
                else
                {
                    Debug.LogError("cant find npc icon in Resources/Texture " + occInfo.chatIcon);
                }
            }
            else
            {
                MiracleResourceManager.Instance.RemoveLoadAssetBundle(occInfo.chatIcon, MiracleEnumType.TargetType.TEXTURE);
            }
        });
    }

    public void ControlGoBetCollder(bool enable)
    {
        getCollider.enabled = enable;
    }

    /// <summary>
    /// Hides the window. If the current task is in the hero's task list, has autoSearch 1 and is
    /// not locked, it continues that task. The skill target is cleared in every case.
    /// </summary>
    public void ContinueNewTask(GameObject gone)//继续接任务
    {
        HidenNPCDialogueObj();
        if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(MiracleTaskMoveControl.Instance.taskID) &&
            MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[MiracleTaskMoveControl.Instance.taskID].autoSearch == 1 &&
            !MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[MiracleTaskMoveControl.Instance.taskID].IsTaskLock())
            MiracleTaskManager.Instance.ContinueNewTask(MiracleTaskMoveControl.Instance.taskID);
        MiracleGameManager.Instance.MainCharacterSkillController.Target = null;
    }

    private int commitTaskId = -1;
    /// <summary>
    /// Builds the NPC function menu. It shows the first talk text, a feature link when the NPC type
    /// is not DefaultNpc, and a commit link for the first completed task whose end NPC is this NPC
    /// on the current map. The menu opens only when at least one link applies.
    /// </summary>
    public void ShowNpcChat(NpcInfo info, uint id)
    {
        // isShowLink stays true only when the NPC has neither a feature nor a task to commit. In
        // that case nothing is opened and the portrait is hidden.
        bool isShowLink = true;
        commitTaskId = -1;

        #region NPC故事
        rNpcNameLab.text = MiracleLanguageManager.Instance.GetText(info.nameLanID);
        if (string.IsNullOrEmpty(info.talks))
        {
            nContentLab.text = string.Empty;
        }
        else
        {
            // Only the first '-'-separated entry of talks is shown. For example, "3101-3102" shows
            // text 3101.
            string[] npcDialogue = info.talks.Split('-');
            nContentLab.text = MiracleLanguageManager.Instance.GetText(int.Parse(npcDialogue[0]));
        }
        #endregion

        curNpcID = id;
        #region NPC功能
        if (info.npcType != NpcType.DefaultNpc)
        {
            string npcTxt = MiracleLanguageManager.Instance.GetText(info.btnText);
            nLinkObj.gameObject.SetActive(true);
            nLinkObj.text = npcTxt;
            // npcType is stored for OtherLink and is only updated here for non-default NPCs.
            npcType = info.npcType;
            isShowLink = false;
        }
        else
        {
            nLinkObj.gameObject.SetActive(false);
        }
        #endregion

        #region 是否需要提交任务
        // The loop stops at the first match, so when several completed tasks fit, dictionary order
        // decides which one is offered.
        foreach (KeyValuePair<int, MiracleTaskInfo> tsk in MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
        {

            if (tsk.Value.state == MiracleEnumType.TaskState.Completed)
            {
                TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(tsk.Value.id);

                // The task's map must equal the hero's current mapId, so the same NPC on another
                // map offers no commit.
                if (taskInfo.endNpc == info.id && taskInfo.map == MiracleHero.Instance.OnLineHeroRole.mapId)
                {
                    commitTaskId = tsk.Key;
                    DebugUtil.Log("can commit task  " + commitTaskId.ToString());
                    isShowLink = false;
                    break;
                }
            }
        }
        if (commitTaskId == -1)
        {
            nTaskObj.gameObject.SetActive(false);
        }
        else
        {
            nTaskObj.gameObject.SetActive(true);
            nTaskObj.text = MiracleTaskMoveControl.Instance.GetTaskContent(InfoMgr<TaskInfo>.Instance.GetInfo(commitTaskId), false);
        }
        #endregion

        if (!isShowLink)
        {
            if (!rewardObj.activeSelf) rewardObj.SetActive(true);
            // The task sub-panel is hidden so the function menu replaces it inside the reward
            // root.
            if (rewardBox1.activeSelf) rewardBox1.SetActive(false);
            if (!npcChatObj.activeSelf) npcChatObj.SetActive(true);
            #region NPC Texture
            {
                if (lastNpcIconName != info.chaticon || npcSpr.mainTexture == null)
                {
                    MiracleResourceManager.Instance.LoadAssetBundle(info.chaticon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
                    {
                        if (this != null)
                        {
                            ShowNPCTexture(NpcDialogueIsShow());
                            Texture icon = asset as Texture;
                            if (icon != null)
                            {
                                if (npcSpr.mainTexture != null && npcSpr.mainTexture != icon && !string.IsNullOrEmpty(lastNpcIconName) && lastNpcIconName != info.chaticon)
                                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastNpcIconName, MiracleEnumType.TargetType.TEXTURE, false);
                                npcSpr.mainTexture = icon;
                                lastNpcIconName = info.chaticon;
                                icon = null;
                            }
                            else
                            {
                                Debug.LogError("cant find npc icon in Resources/Texture " + info.chaticon);
                            }
                        }
                        else
                        {
                            MiracleResourceManager.Instance.RemoveLoadAssetBundle(info.chaticon, MiracleEnumType.TargetType.TEXTURE);
                        }
                    });
                }
                else
                {
                    ShowNPCTexture(NpcDialogueIsShow());
                }
            }
            #endregion

            // MiracleTaskMoveControl is told the NPC menu is open once the views are set, before
            // the icon load finishes.
            MiracleTaskMoveControl.Instance.InitNpcDialogue();
        }
        else
        {
            ShowNPCTexture(false);
        }
    }

    /// <summary>
    /// Calls SetActive only when the state actually changes.
    /// </summary>
    public void ControlGameObjIsShow(GameObject go, bool isShow)
    {
        if (go.activeSelf != isShow)
            go.SetActive(isShow);
    }

    public void ShowNPCTexture(bool isShow)
    {
        if (isShow != npcTextureObj.activeSelf)
            npcTextureObj.SetActive(isShow);
    }


    /// <summary>
    /// Link click for the commit offer. It makes commitTaskId the current task and plays its
    /// completion talk as an ending chat with the end NPC's name and icon. It does nothing when no
    /// task was found.
    /// </summary>
    public void LinkToTask(GameObject go)
    {
        if (commitTaskId == -1)
        {
            return;
        }
        TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(commitTaskId);
        NpcInfo info = InfoMgr<NpcInfo>.Instance.GetInfo(taskInfo.endNpc);
        MiracleTaskMoveControl.Instance.taskID = commitTaskId;
        // The reward root is hidden first, so ShowNpcChat's own hide step is skipped and the chat
        // becomes the only view.
        rewardObj.SetActive(false);
        ShowNpcChat(taskInfo.compelteTalk, MiracleLanguageManager.Instance.GetText(info.nameLanID), true, info.chaticon);
    }
    /// <summary>
    /// Acts on npcType from the last menu build. Cases that set selectUIType make that panel the
    /// target panel. Afterwards, the window is hidden, and the target panel is reset only when no
    /// panel was selected.
    /// </summary>
    public void OtherLink(GameObject go)
    {
        MiracleEnumType.UIType selectUIType = MiracleEnumType.UIType.UINone;
        switch (npcType)
        {
            case NpcType.Task_Shop:
                {//商城
                    DebugUtil.Log("商城");
                    Singleton<MiracleShopData>.Instance.UIShopType = 2;
                    MiracleAllShopData.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);
                    selectUIType = MiracleEnumType.UIType.UITreasureMall;
                }
                break;
            case NpcType.Task_CocShop:
                {//交易行 
                    DebugUtil.Log("交易行");
                    MiracleAllShopData.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIAuctionHouse);
                    selectUIType = MiracleEnumType.UIType.UIAuctionHouse;
                }
                break;
            case NpcType.Task_BlackShop:
                {
                    //黑市
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket))
                    {
                        // This return leaves the dialogue open because the function is not yet
                        // available.
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5091), true);
                        return;
                    }
                    DebugUtil.Log("黑市");
                    Singleton<MiracleShopData>.Instance.UIShopType = 4;
                    MiracleAllShopData.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIBlackMall);
                    // The black market sets the treasure-mall type, so the alpha handling below
                    // treats it like the treasure mall.
                    selectUIType = MiracleEnumType.UIType.UITreasureMall;
                }
                break;
            case NpcType.Task_Store://打开仓库  
                {
                    // The warehouse selection is made inside the ShowPanel callback. selectUIType
                    // is therefore UIWareHouse at the check below only if that callback has
                    // already run.
                    Vector3 pos2 = new Vector3(0, 0, 160f);
                    MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse, pos2, delegate(MiracleUIBackPack backPack)
                    {
                        backPack.ShowPage(1);
                        selectUIType = MiracleEnumType.UIType.UIWareHouse;
                        DebugUtil.Log("走仓库流程");

                    });
                }
                break;
            case NpcType.Pet_Altas://图鉴  //宠物图鉴界面打开成功 会 关闭NPC对话框
                // This return skips hiding the window.
                return;
            case NpcType.Pandora_Enter://潘多拉之盒
                {
                    // Sends the Pandora trigger request for curNpcID. No panel is selected, so the
                    // window closes and the target panel resets.
                    Proto.CmdPandoraTriggerNpcReq msg = new Proto.CmdPandoraTriggerNpcReq();
                    msg.npcId = curNpcID;
                    byte[] data = Message<PandoraTriggerNpcMessage>.Instance.GetData<Proto.CmdPandoraTriggerNpcReq>(msg);
                    Net.NetClient.Instance.SendData(data, true);
                }
                break;
            case NpcType.AllienceParty:
                {
                    //先判断是否在宴会前
                    DateTime currentTime = MiracleTime.Instance.GetServerDateTime();
                    // The start time comes from const 188 in "hour#minute" form. Example: "20#30"
                    // rejects 20:15 server time with tip 5263 and lets 20:45 continue to the
                    // party-state checks.
                    MiracleAllienceData.Instance.PartyStartDayTime = InfoMgr<ConstData>.Instance.GetInfo(188).constdata;
                    string[] startTime = MiracleAllienceData.Instance.PartyStartDayTime.Split('#');
                    int startHour = int.Parse(startTime[0]);
                    int startMinute = int.Parse(startTime[1]);
                    if (currentTime.Hour < startHour || (currentTime.Hour == startHour && currentTime.Minute < startMinute))
                    {
                        //提示 宴会前主线任务
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5263), true);
                    }
                    else
                    {
                        // The drink step opens only once the quiz has ended and drinking is not
                        // finished. Other states show tips 5318 or 90005212.
                        if (MiracleAllienceData.Instance.GetPartyState() == GuildPartyState.GuildPartyState_QuizeEnd)
                        {
                            if (!MiracleAllienceData.Instance.DrankIsFinish())
                            {
                                MiracleAllienceData.Instance.OpenParytDrank();
                            }
                            else
                            {
                                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5318), true);// 5318	你已完成本次宴会
                            }
                        }
                        else
                        {
                            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90005212), true);// 还没到时间哦
                        }
                    }
                }
                break;
        }
        if (selectUIType != MiracleEnumType.UIType.UINone)
        {
            DebugUtil.LogWarning("OtherLink  UIShowTargetPanle selectUIType");
            MiracleUIManager.Instance.UIShowTargetPanle(selectUIType);

            // For shop selections, whichever of the auction house and treasure mall was not
            // chosen, and the GameUI root panel, have their panel alpha set to 1.
            if (selectUIType == MiracleEnumType.UIType.UITreasureMall || selectUIType == MiracleEnumType.UIType.UIAuctionHouse)
            {
                MiracleTradeManager tm = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
                MiracleShopManager sm = MiracleUIManager.Instance.GetUIRoot<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall);

                if (tm != null && selectUIType != MiracleEnumType.UIType.UIAuctionHouse)
                    tm.GetComponent<UIPanel>().alpha = 1f;
                if (sm != null && selectUIType != MiracleEnumType.UIType.UITreasureMall)
                    sm.GetComponent<UIPanel>().alpha = 1f;

                MiracleUIGameUI gameUi = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                gameUi.GetComponent<UIPanel>().alpha = 1f;
            }
        }
        HidenNPCDialogueObj(selectUIType == MiracleEnumType.UIType.UINone);
    }

    /// <summary>
    /// Calls Init first. It returns true only when the chat, NPC portrait and reward views are all
    /// inactive.
    /// </summary>
    public bool IsAllHide()
    {
        Init();
        return !chatObj.activeSelf && !npcTextureObj.activeSelf && !rewardObj.activeSelf;
    }


    /// <summary>
    /// Releases both portrait bundles when the window is disabled and clears their names, so the
    /// next show loads them again.
    /// </summary>
    public void OnDisable()
    {
        isNpcMenuOpenItem = false;
        if (npcSpr != null && npcSpr.mainTexture != null && !string.IsNullOrEmpty(lastNpcIconName))
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastNpcIconName, MiracleEnumType.TargetType.TEXTURE, false);
            lastNpcIconName = null;
        }
        if (playerSpr != null && playerSpr.mainTexture != null && !string.IsNullOrEmpty(lastPlayerIconName))
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastPlayerIconName, MiracleEnumType.TargetType.TEXTURE, false);
            lastPlayerIconName = null;
        }
    }
    /// <summary>
    /// Occupation whose icon the chat portrait last requested. -1 makes the first chat always load
    /// it.
    /// </summary>
    int curOcc = -1;
}
