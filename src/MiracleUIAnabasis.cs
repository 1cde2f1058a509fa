/*
 * Drives the in-instance progress and settlement panel. Awake, or any public entry point, runs
 * Init once to bind child objects and turn the reward table's children into reward slots. While
 * enabled, the panel listens for target progress and step-end notifications. UpdateTarget fills in
 * the objective name and progress from the instance's target string. A step-end notice switches to
 * the settlement view with a win or loss logo, rewards and a countdown, which Update runs down in
 * real time until the panel hides itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class MiracleUIAnabasis : MonoBehaviour
{
    public bool isInit = false;
    /// <summary>
    /// Countdown length in seconds used after a successful step that has a next step.
    /// </summary>
    public int stepQuitTime = 5;
    public bool hasNext;
    /// <summary>
    /// Text id that formats the countdown: 728 while moving on to a next step, 729 when the
    /// instance ends.
    /// </summary>
    public int resultLanId;

    /// <summary>
    /// Holds the countdown length while a step-end notice is handled, then the realtimeSinceStartup
    /// deadline at which the countdown ends.
    /// </summary>
    public float startTime;

    public GameObject UI_Shelter;
    public UILabel Label_EventName;
    public UILabel Label_TargetName;
    public UILabel Label_ScheduleNum;
    public UISprite Sprite_Icon;

    /// <summary>
    /// Objects that are shown on success and hidden on failure.
    /// </summary>
    public List<GameObject> Go_FaildCloseList = new List<GameObject>();

    public UILabel label_NoGainsTips1;
    public GameObject go_BattltPrompt;
    public GameObject go_AnabasisSettlement;
    public GameObject go_AnabasisData;


    public UILabel Label_Label1;
    public UILabel Label_TimeDescribe;

    public GameObject Button_Btn_Leave;

    public UIGrid Table_Reward;
    /// <summary>
    /// Reward slots taken from the reward table's children, in child order.
    /// </summary>
    public List<MiracleItemInfoComponent> GameObject_RewardList = new List<MiracleItemInfoComponent>();

    public UITexture Sprite_SettlementLogo;

    public UILabel label_NoGainsTips2;

    #region UnityFunction  –––––––––––––––––––––––
    public void Awake()
    {
        Init();
    }

    public void Start()
    {
        // Both the shelter and the leave button are routed to OnClick_UI_Shelter, which only hides
        // the settlement view.
        UIEventListener.Get(UI_Shelter).onClick = OnClick_UI_Shelter;
        UIEventListener.Get(Button_Btn_Leave).onClick = OnClick_UI_Shelter;
    }
    public void OnEnable()
    {
        // Handlers are registered on enable and removed on disable, so notices are handled only
        // while the panel is active.
        MiracleEventCenter.Instance.Register<MiracleCmdInstanceTargetNtfEvt>(OnCmdInstanceTargetNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdTeamInstanceStepEndNtfEvt>(OnCmdTeamInstanceStepEndNtfEvt);


    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdInstanceTargetNtfEvt>(OnCmdInstanceTargetNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdTeamInstanceStepEndNtfEvt>(OnCmdTeamInstanceStepEndNtfEvt);

        // Disabling also releases the two logo bundles that OnCmdTeamInstanceStepEndNtfEvt may
        // have loaded.
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE);
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE);
    }

    public void Update()
    {
        // Shows the whole seconds left before the deadline, truncated; for example, a deadline of
        // 105.7 at time 100.2 shows 5. Once under one second, the label hides and the whole panel
        // deactivates. If the leave button was showing, the settlement view is hidden too.
        if (Label_TimeDescribe.gameObject.activeSelf)
        {
            int time = (int)(startTime - Time.realtimeSinceStartup);
            time = time < 1 ? 0 : time;

            Label_TimeDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(resultLanId, time);
            if (time < 1)
            {
                Label_TimeDescribe.gameObject.SetActive(false);
                Hide();
                if (Button_Btn_Leave.gameObject.activeSelf)
                {
                    OnClick_UI_Shelter(null);
                }
            }
        }
    }
    #endregion

    #region Initialize
    public void Init()
    {
        // The isInit guard lets Awake, Clear, OpenPanel and UpdateTarget all call Init; whichever
        // runs first binds the children.
        if (isInit)
            return;
        isInit = true;
        UI_Shelter = transform.FindChild("AnabasisSettlement/UI_Shelter").gameObject;
        go_AnabasisData = transform.FindChild("AnabasisData").gameObject;
        go_BattltPrompt = transform.FindChild("BattltPrompt").gameObject;
        go_AnabasisSettlement = transform.FindChild("AnabasisSettlement").gameObject;

        Sprite_Icon = transform.FindChild("AnabasisData/BG02/Sprite/Event").GetComponent<UISprite>();
        Label_EventName = transform.FindChild("AnabasisData/Label_EventName").GetComponent<UILabel>();
        Label_TargetName = transform.FindChild("AnabasisData/Label_Target/Label_TargetName").GetComponent<UILabel>();
        Label_ScheduleNum = transform.FindChild("AnabasisData/Label_Schedule/Label_ScheduleNum").GetComponent<UILabel>();
        // The schedule label's MiracleSurfaceLanguage component is destroyed, and the label's text
        // is then set by UpdateTarget.
        DestroyObject(Label_ScheduleNum.GetComponent<MiracleSurfaceLanguage>());
        label_NoGainsTips1 = transform.FindChild("AnabasisData/Label_NoGains").GetComponent<UILabel>();


        Label_Label1 = transform.FindChild("AnabasisSettlement/Label1").GetComponent<UILabel>();
        Label_TimeDescribe = transform.FindChild("AnabasisSettlement/Label_TimeDescribe").GetComponent<UILabel>();

        Button_Btn_Leave = transform.FindChild("AnabasisSettlement/Btn_Leave").gameObject;
        Sprite_SettlementLogo = transform.FindChild("AnabasisSettlement/SettlementLogo").GetComponent<UITexture>();
        label_NoGainsTips2 = transform.FindChild("AnabasisSettlement/Label_NoGains").GetComponent<UILabel>();

        Go_FaildCloseList.Add(transform.FindChild("AnabasisSettlement/Label1").gameObject);
        Go_FaildCloseList.Add(transform.FindChild("AnabasisSettlement/Table").gameObject);
        Transform temp = transform.FindChild("AnabasisSettlement/Table");
        Table_Reward = temp.GetComponent<UIGrid>();
        // Every child of the table becomes a hidden reward slot and gets a
        // MiracleItemInfoComponent through GetComponentNeed.
        foreach (Transform tr in temp)
        {
            tr.gameObject.SetActive(false);
            GameObject_RewardList.Add(Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(tr.gameObject));
        }

        // The prompt, the countdown and the leave button start out hidden.
        go_BattltPrompt.SetActive(false);
        Label_TimeDescribe.gameObject.SetActive(false);
        Button_Btn_Leave.SetActive(false);
    }

    /// <summary>
    /// Clears the objective text and stops the countdown display without hiding the panel.
    /// </summary>
    public void Clear()
    {
        Init();
        Label_TargetName.text = string.Empty;
        Label_ScheduleNum.text = string.Empty;
        Label_TimeDescribe.gameObject.SetActive(false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnClick_UI_Shelter(GameObject go)
    {
        go_AnabasisSettlement.SetActive(false);
    }

    public void OnClick_Button_Btn_Leave(GameObject go)
    {
        CmdInstanceQuitReq();
    }

    /// <summary>
    /// Sends an instance quit request; in this class, OnClick_Button_Btn_Leave is its caller.
    /// </summary>
    public void CmdInstanceQuitReq()
    {
        Proto.CmdInstanceQuitReq cmdInstanceQuitReq = new Proto.CmdInstanceQuitReq();
        byte[] send = Message<QuitInstanceMessage>.Instance.GetData<Proto.CmdInstanceQuitReq>(cmdInstanceQuitReq);
        Net.NetClient.Instance.SendData(send, true);

    }
    #endregion

    #region 处理消息

    public void OnCmdTeamInstanceStepEndNtfEvt(object sender, MiracleCmdTeamInstanceStepEndNtfEvt evt)
    {
        // Unknown instance ids are only logged. Otherwise hasNext and result choose the settlement
        // layout, the logo, the countdown and the leave button text.
        if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.ContainsKey(evt.ntf.insInfoId))
        {
            TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.InfoDic[evt.ntf.insInfoId];
            hasNext = evt.ntf.hasNext;

            Label_Label1.gameObject.SetActive(!evt.ntf.result);
            Sprite_SettlementLogo.gameObject.SetActive(true);
            if (evt.ntf.result)
            {
                MiracleResourceManager.Instance.LoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), asset =>
                {
                    // The load completes later, so the callback checks that this component still
                    // exists and releases the bundle if it does not.
                    if (this != null)
                    {
                        Texture textureWining = asset as Texture;
                        if (textureWining != null)
                        {
                            Sprite_SettlementLogo.mainTexture = textureWining;
                        }
                        else
                        {
                            Debug.LogError("cant find npc icon in Resources/Texture/UI_WiningLogo.png");
                        }
                    }
                    else
                    {
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE);
                    }
                });


            }
            else
            {
                MiracleResourceManager.Instance.LoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), asset =>
                {
                    if (this != null)
                    {
                        Texture textureFailure = asset as Texture;
                        if (textureFailure != null)
                        {
                            Sprite_SettlementLogo.mainTexture = textureFailure;
                        }
                        else
                        {
                            Debug.LogError("cant find npc icon in Resources/Texture/UI_FailureLogo");
                        }
                    }
                    else
                    {
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE);
                    }
                });

            }

            // Members of Go_FaildCloseList follow result, so a failure hides the first label and
            // the reward table.
            foreach (GameObject go in Go_FaildCloseList)
            {
                go.SetActive(evt.ntf.result);
            }


            // A successful step with a next step gets a stepQuitTime countdown (5 seconds) with
            // text 728 and no leave button. A final success or a failure gets info.quitTime with
            // text 729 and a visible leave button, labelled with surface text 5056 on success and
            // 158 on failure.
            if (evt.ntf.result)
            {
                if (hasNext)
                {
                    startTime = stepQuitTime;
                    resultLanId = 728;
                    Label_TimeDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(728, startTime);
                    Button_Btn_Leave.SetActive(false);
                }
                else
                {
                    resultLanId = 729;
                    startTime = info.quitTime;
                    Label_TimeDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(729, info.quitTime);
                    Button_Btn_Leave.SetActive(true);
                    Button_Btn_Leave.transform.FindChild("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5056);
                }
            }
            else
            {
                resultLanId = 729;
                startTime = info.quitTime;
                Label_TimeDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(729, info.quitTime);
                Button_Btn_Leave.transform.FindChild("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(158);
                Button_Btn_Leave.SetActive(true);
            }

            #region 设置奖励显示

            MiracleItemInfoComponent tempComponent;
            int itemShowNum = 0;
            // Slots are filled with items first, then coin, then exp, each only while a slot is
            // free. For example, 4 slots and 3 items with both coin and exp put coin in the last
            // slot, and exp is not shown.
            for (int i = 0; i < GameObject_RewardList.Count; i++)
            {
                tempComponent = GameObject_RewardList[i];
                if (i < evt.ntf.items.Count)
                {
                    tempComponent.SetDataItem(evt.ntf.items[i].infoId, evt.ntf.items[i].count);
                    tempComponent.gameObject.SetActive(true);
                    itemShowNum++;
                }
                else
                {
                    tempComponent.gameObject.SetActive(false);
                }
            }
            if (itemShowNum < GameObject_RewardList.Count && evt.ntf.coin > 0)
            {
                GameObject_RewardList[itemShowNum].SetDataCoin(evt.ntf.coin);
                GameObject_RewardList[itemShowNum].gameObject.SetActive(true);
                itemShowNum++;
            }
            if (itemShowNum < GameObject_RewardList.Count && evt.ntf.exp > 0)
            {
                GameObject_RewardList[itemShowNum].SetDataExp(evt.ntf.exp);
                GameObject_RewardList[itemShowNum].gameObject.SetActive(true);
                itemShowNum++;
            }


            #endregion

            // startTime becomes an absolute deadline here, which is the value Update compares
            // realtimeSinceStartup against.
            startTime += Time.realtimeSinceStartup;
            Label_TimeDescribe.gameObject.SetActive(true);
            go_AnabasisSettlement.gameObject.SetActive(true);

            // The grid is repositioned after slots are toggled, so hidden slots leave no gaps.
            Table_Reward.Reposition();

            // In team instances, the no-gains tip appears when HaveEnterInstanceTimes reports no
            // entries left; other instance types always hide it.
            if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.TeamInstance)
            {
                bool willNoProfit = !Singleton<MiracleTeamMessage>.Instance.HaveEnterInstanceTimes(info);
                label_NoGainsTips2.gameObject.SetActive(willNoProfit);
            }
            else
            {
                label_NoGainsTips2.gameObject.SetActive(false);
            }

        }
        else
        {
            DebugUtil.LogError("未知的副本ID：" + evt.ntf.insInfoId);
        }
    }

    public void OnCmdInstanceTargetNtfEvt(object sender, MiracleCmdInstanceTargetNtfEvt evt)
    {
        UpdateTarget(evt.ntf.insInfoId, evt.ntf.target, evt.ntf.process);
    }

    /// <summary>
    /// Index 0 shows the objective view and hides the settlement; other indices leave visibility
    /// unchanged. The objective is then filled from MiracleInstanceMessage's cached target, if one
    /// exists.
    /// </summary>
    public void OpenPanel(int targetId, int index = 0)
    {
        Init();
        Clear();

        int _index = index;
        if (_index == 0)
        {
            go_AnabasisData.SetActive(true);
            go_AnabasisSettlement.SetActive(false);
        }
        if (Singleton<MiracleInstanceMessage>.Instance.instanceTarget != null)
        {
            UpdateTarget(Singleton<MiracleInstanceMessage>.Instance.instanceTarget.insInfoId, Singleton<MiracleInstanceMessage>.Instance.instanceTarget.target, Singleton<MiracleInstanceMessage>.Instance.instanceTarget.process);
        }
    }

    /// <summary>
    /// info.target is a '|'-separated list of 'targetId#nameTextId#goal' entries. The entry whose
    /// first field equals target sets the name from its text id, and sets the progress from text
    /// 100 formatted with process and goal. For example, an entry '2#N#10' with target 2 and
    /// process 3 formats text 100 with (3, "10").
    /// </summary>
    public void UpdateTarget(int insInfoId, int target, int process = 0)
    {
        Init();
        if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.ContainsKey(insInfoId))
        {
            TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.InfoDic[insInfoId];
            string[] eventStr = info.target.Split('|');
            string[] eventTargetStr = null;
            Label_TargetName.text = string.Empty;
            Label_ScheduleNum.text = string.Empty;
            Label_EventName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
            int temp;
            foreach (string str in eventStr)
            {

                eventTargetStr = str.Split('#');
                temp = int.Parse(eventTargetStr[0]);
                if (temp == target)
                {
                    Label_TargetName.text = Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(eventTargetStr[1]));
                    Label_ScheduleNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(100, process, eventTargetStr[2]);
                    break;
                }
            }

            if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.TeamInstance)
            {
                //副本新增进入次数限制,可领取次数为0时需给出系统提示
                bool haveEnterChance = Singleton<MiracleTeamMessage>.Instance.HaveEnterInstanceTimes(info);
                // The no-gains tip is shown when the team instance has no entry chances left.
                label_NoGainsTips1.gameObject.SetActive(!haveEnterChance);
            }
            else
            {
                label_NoGainsTips1.gameObject.SetActive(false);
            }


            // An empty name means no entry matched target; the mismatch is logged with the ids.
            if (Label_TargetName.text == string.Empty)
            {
                DebugUtil.LogError("未找到目标：" + insInfoId + "  target:" + target + "   process:" + process);
                return;
            }

        }
        else
        {
            DebugUtil.LogError("未处理的ID：" + insInfoId);
        }
    }
    #endregion

}
