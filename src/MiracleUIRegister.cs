/*
 * Runs the character creation panel. On first use it finds its child widgets by path, wires the
 * click handlers and fills the name field with a random name. Clicking a class button (SelectRole)
 * or a left/right advance button (ChangeRole) looks up an OccupationInfo row, updates the
 * description, icons and power sprite, then calls CreateAdvancePlayer. That method loads the
 * model, swaps its part materials, equips weapons and wing in coroutines, and loads the animator
 * and effects in nested callbacks. The shown model lives in target and its effects in listRoleFix.
 * The create button checks the trimmed name and sends a CmdRoleCreateReq.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using enum2int;
using Net;
using Proto;
using UnityEngine;

/// <summary>
/// 创建规则：1.选择职业 2.生成玩家形象 3.定义名字 4.确认创建
/// </summary>
public class MiracleUIRegister : MonoBehaviour {

    /// <summary>
    /// These public references are all reassigned by child path in InitCompnent, so values set in
    /// the inspector are replaced at runtime.
    /// </summary>
    public GameObject m_RegisterBtn;      //创建按钮
    public GameObject m_RandomNameBtn;    //随机名字按钮
    public GameObject m_BackBtn;          //返回登陆按钮
    public UIInput m_User;                 //输入的名字
    /// <summary>
    /// Two-slot arrays, index 0 for the left advance choice and 1 for the right; the chosen side
    /// shows its light object and hides its black one.
    /// </summary>
    public GameObject[] m_BtnLight;       //伙伴按下去的

    public GameObject[] m_BtnBlack;       //伙伴黑色

    /// <summary>
    /// Sprites on the same objects as m_BtnLight and m_BtnBlack; SetOccpInfos writes the advance
    /// icons into them by slot.
    /// </summary>
    public UISprite[] m_LabLight;        //伙伴1，2亮色 点

    public UISprite[] m_LabBlack;       //伙伴1，2黑色 点

    /// <summary>
    /// Each entry is the "dark" child of a class button; handlers read the MiracleUIRegisterRole
    /// from its parent.
    /// </summary>
    private GameObject[] charas;  // 1剑士，2魔术师，3弓箭手，4神秘人
    /// <summary>
    /// UIToggle group number used by ChangeRole and RegisterHero to find the class button that is
    /// currently checked.
    /// </summary>
    private int charaGroup = 2;

    //角色介绍内容
    public UILabel m_describe;

    /// <summary>
    /// occId of the last row resolved in ChangeRole; RandomName picks boyName when it is 3 or less
    /// and girlName otherwise, and OnMoveOut resets it to 0.
    /// </summary>
    private int selectOccp = 0;

    //销毁判断
    private bool init;
    /// <summary>
    /// Anchor under the object named by MiracleGlobal.Instance.RegTag; models and effects without a
    /// bone path are parented here, and OnDrag falls back to its first child.
    /// </summary>
    private Transform m_parent;

    private UISprite m_power;
    /// <summary>
    /// Seconds between playing the alpha tween forward in UpdateWidgetA and playing it back in
    /// ResetColorA.
    /// </summary>
    public float m_time = 3.5f;

    /// <summary>
    /// 名字国家
    /// </summary>
    private Transform m_name;
    /// <summary>
    /// TweenAlpha on this same object, driven only by UpdateWidgetA and ResetColorA.
    /// </summary>
    private TweenAlpha tweenAlpha;


    //当前选择的职业类型
    OccupationType m_selectType;

    //当前展示的角色模型
    private GameObject target;

    //左右进阶职业的选择索引
    private int idx = -1;

    /// <summary>
    /// Effect instances spawned for the current model, kept so DestroyFoleFix can remove them
    /// before a new model's effects or on disable.
    /// </summary>
    private List<UnityEngine.GameObject> listRoleFix = new List<UnityEngine.GameObject>();

    public void Awake()
    {
        // Lookups run here so they are ready before OnEnable calls OnBack.
        InitCompnent();
    }

    public void InitCompnent()
    {
        // The flag makes lookups and handler registration happen once, although both Awake and
        // OnBack call this method.
        if (init)
            return;
        init = true;
        Transform tran = transform;

        m_RegisterBtn = tran.FindChild("desc/UI_BtnCreate").gameObject;
        m_RandomNameBtn = tran.FindChild("name/UI_BtnDice").gameObject;
        m_BackBtn = tran.FindChild("ChooseCareer/btnback").gameObject;

        m_describe = tran.FindChild("desc/LabDescription").GetComponent<UILabel>();

        m_BtnLight = new GameObject[2];
        m_BtnLight[0] = tran.FindChild("desc/AdvanceIcon/UI_LeftLight").gameObject;
        m_BtnLight[1] = tran.FindChild("desc/AdvanceIcon/UI_RightLight").gameObject;

        //初始化 选择职业 
        m_BtnBlack = new GameObject[2];
        m_BtnBlack[0] = tran.FindChild("desc/AdvanceIcon/UI_LeftBlack").gameObject;
        m_BtnBlack[1] = tran.FindChild("desc/AdvanceIcon/UI_RightBlack").gameObject;

        m_LabLight = new UISprite[2];
        m_LabLight[0] = tran.FindChild("desc/AdvanceIcon/UI_LeftLight").GetComponent<UISprite>();
        m_LabLight[1] = tran.FindChild("desc/AdvanceIcon/UI_RightLight").GetComponent<UISprite>();

        m_LabBlack = new UISprite[2];
        m_LabBlack[0] = tran.FindChild("desc/AdvanceIcon/UI_LeftBlack").GetComponent<UISprite>();
        m_LabBlack[1] = tran.FindChild("desc/AdvanceIcon/UI_RightBlack").GetComponent<UISprite>();

        //初始化 选择角色 
        charas = new GameObject[4];
        //战士
        charas[0] = tran.FindChild("ChooseCareer/Swordman/dark").gameObject;
        //魔法
        charas[1] = tran.FindChild("ChooseCareer/Magician/dark").gameObject;
        //弓箭
        charas[2] = tran.FindChild("ChooseCareer/Archer/dark").gameObject;
        //神秘未开通
        charas[3] = tran.FindChild("ChooseCareer/Mysterious/dark").gameObject;
        m_power = tran.FindChild("desc/Dimension/power/UI_Dimension").GetComponent<UISprite>(); ;
        //输入名字
        m_User = tran.FindChild("name/Lab_Name").GetComponent<UIInput>();
        // GameObject.Find only sees active objects, so the RegTag object must be active in the
        // scene when this runs.
        m_parent = GameObject.Find(MiracleGlobal.Instance.RegTag).transform.FindChild("Content/Center");

        m_name = tran.FindChild("name");
        tweenAlpha = GetComponent<TweenAlpha>();
        // Must follow the lookups above, because Register attaches handlers to the objects just
        // found.
        Register();
        // On iPhone X the career column is moved right and the description column left by
        // iphonexOffset, each keeping a width of 100. With an offset of 40, ChooseCareer spans -10
        // to 90 and desc spans -90 to 10.
        if(MiracleGameManager.Instance.isIphoneX )
        {
            UIWidget widget = transform.FindChild("ChooseCareer").GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset - 50;
                widget.rightAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 50;
            }

            UIWidget widget1 = transform.FindChild("desc").GetComponent<UIWidget>();
            if (widget1 != null)
            {
                widget1.leftAnchor.absolute = -50 - MiracleGameManager.Instance.iphonexOffset;
                widget1.rightAnchor.absolute = 50 - MiracleGameManager.Instance.iphonexOffset;
            }
        }
        
    }

    //更改左下角的角色介绍
    public void SetOccPowerView(OccupationInfo occInfo)
    {
        // powerView is taken as a sprite name in the power widget's atlas.
        m_power.spriteName = occInfo.powerView;
    }

    public void Register()
    {
        // Assigning onClick with = replaces any earlier handler, so calling Register again would
        // not stack handlers.
        UIEventListener.Get(m_RegisterBtn).onClick = RegisterRole;     //创建角色
        UIEventListener.Get(m_RandomNameBtn).onClick = RandomName; //随机名字
        UIEventListener.Get(m_BackBtn).onClick = Back; //短线返回，到主界面
        //1到4角色选择
        for (int i = 0; i < charas.Length; i++)
            UIEventListener.Get(charas[i]).onClick = SelectRole;//角色选择按钮

        //左右选择
        for (int i = 0; i < m_BtnBlack.Length; i++)
            UIEventListener.Get(m_BtnBlack[i]).onClick = ChangeRole;

        // Each edit of the name field runs OnValueChange, which cuts the text to the length limit
        // and strips symbols.
        m_User.onChange.Add(new EventDelegate(OnValueChange));
    }


	public void OnEnable()
	{
		// Each time the panel becomes active, the name field gets a new random name.
		OnBack();
	}

    public void OnBack()
    {
        InitCompnent();
        
        // Passing null is fine because RandomName ignores its argument.
        RandomName(null);
    }

    //析构时销毁目标
    public void OnMoveOut()
    {
        // Resets the selection state so the next time the panel is shown, the first class click
        // always goes through SelectRole's same-type check. It also removes the effects, stops
        // pending equip coroutines and strips iTween components; the model in target is not
        // destroyed here.
        idx = -1;
        this.selectOccp = 0; //最后一次选择角色类型
        m_selectType = OccupationType.Occupation_None;
        DestroyFoleFix();
        StopAllCoroutines();
        RemoveITweenComp();
    }

    public void OnDisable()
    {
        OnMoveOut();
    }

    public void RemoveITweenComp()
    {
        for (int i = 0; i < charas.Length; i++)
        {
            // DestroyImmediate removes the component at once, before the panel can be enabled
            // again.
            iTween it = ((GameObject)charas[i].gameObject).GetComponent<iTween>();
            if (null != it)
            {
                GameObject.DestroyImmediate(it);
            }
        }
    }

    //随便起一个名字
    public void RandomName(GameObject go)
    {
        // Random.Range with ints excludes the upper bound, so keys run from 0 to Count-1. A
        // missing row leaves that part of the name empty.
        int ret1 = UnityEngine.Random.Range(0, InfoMgr<FirstName>.Instance.InfoDic.Count);
        int ret2 = UnityEngine.Random.Range(0, InfoMgr<SecondName>.Instance.InfoDic.Count);

        FirstName one = InfoMgr<FirstName>.Instance.GetInfo(ret1);
        SecondName two = InfoMgr<SecondName>.Instance.GetInfo(ret2);

        string oneName = string.Empty;
        string twoName = string.Empty;

        if (one != null)
            oneName = one.firstName;
        if (two != null)
        {
            // selectOccp is 0 before any class is chosen, so the first random name always uses
            // boyName.
            if (this.selectOccp <= 3)
            {
                twoName = two.boyName;
            }
            else
            {
                twoName = two.girlName;
            }
        }
        m_User.value = oneName + twoName;

        //根据配置表重新切割
        int role_name_limit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(219).constdata);
        if (m_User.value.Length > role_name_limit)
        {
            m_User.value = m_User.value.Substring(0, role_name_limit);
        }
    }

    /// <summary>
    /// 输入框值改变回调，检测长度
    /// </summary>
    public void OnValueChange()
    {
        // Uses the same limit as RandomName, so typed and generated names are cut alike before
        // DeleteSymbol runs.
        int role_name_limit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(219).constdata);
        if (m_User.value.Length > role_name_limit)
        {
            m_User.value = m_User.value.Substring(0, role_name_limit);
        }

        Singleton<ToolHelper>.Instance.DeleteSymbol(m_User);
    }

    //短线返回，到主界面
    public void Back(GameObject go)
    {
        //创建失败断线不许返回到选择界面，只能返回到下载界面
        if (Singleton<MiracleHero>.Instance.roles.Count > 0)
        {
            LoadCharatorScene(MiracleGlobal.Instance.ShowTag);
            return;
        }

        // With no roles, hero data is cleared and the connection closed before the panels are
        // switched.
        Singleton<MiracleHero>.Instance.Clear();

        NetClient.Instance.Close(false);

        //解决卡顿问题
        if (null != target)
        {
            // Destroys the shown model and its combined meshes and materials before the panel is
            // hidden.
            DestoryModelMeshAndMaterial(target.transform);
        }
        //动态加载背景
        UpdateCharatorBg(MiracleGlobal.Instance.lastTag, MiracleGlobal.Instance.LoginTag);

        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UICreateNewCharactor);

        Vector3 pos = Vector3.zero;
        // An SDK login, or a call with no clicked object, shows the account panel at its Start
        // state and places the server panel at x 5000. Otherwise the server panel opens at the
        // origin and no account panel is shown.
        if (SDKController.Instance.UseSDKModle || go == null)
        {
            pos = new Vector3(5000, 0, 0);
            MiracleUIManager.Instance.ShowPanel<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState, Vector3.zero, delegate(MiracleUIAccountManager accountMana)
            {
                accountMana.UpdateState(MiracleEnumType.AccountUIPanel.Start);
            }
            );
        }
        //逻辑登录中反连接游戏状态机检测自动连接服务器
        NetClient.Instance.NeedReconnect = false;
        MiracleUIManager.Instance.ShowPanel<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer, pos, null);
    }

    public void LoadCharatorScene(string tag)
    {
        // Swaps the background to tag, drops the model, hides this panel and opens character
        // selection at the origin.
        UpdateCharatorBg(MiracleGlobal.Instance.lastTag, tag);

        //解决卡顿问题
        if (null != target)
        {
            DestoryModelMeshAndMaterial(target.transform);
        }
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UICreateNewCharactor);

        MiracleUIManager.Instance.ShowPanel<MiracleUIEnter>(MiracleEnumType.UIType.UIChooseCharactor, UnityEngine.Vector3.zero);
    }

    public void UpdateCharatorBg(string hideTag, string showTag)
    {
        // Equal tags do nothing, which also leaves lastTag unchanged.
        if (hideTag == showTag)
            return;

        //set charator bg
        var findChoose = GameObject.Find(showTag);
        // The new background's Content is shown before the old one is hidden; lastTag is updated
        // even if neither object is found.
        if (null != findChoose)
        {
            var bg = findChoose.transform.FindChild("Content");
            if (bg.gameObject.activeSelf == false)
                bg.gameObject.SetActive(true);
        }
        var findLogin = GameObject.Find(hideTag);
        if (null != findLogin)
        {
            var bg = findLogin.transform.FindChild("Content");
            if (bg.gameObject.activeSelf == true)
                bg.gameObject.SetActive(false);
        }
        MiracleGlobal.Instance.lastTag = showTag;
    }


    /// <summary>
    /// 更新进入场景的时候 初始都刷新 默认选择 第一个 战士
    /// </summary>
    public void UpdateSecene()
    {
        //初始化点选择
        UIToggle uip = charas[0].GetComponent<UIToggle>();
        // Checks the Swordman toggle so the toggle group and the shown class agree, then selects
        // it. SelectRole returns at once if that type was already selected.
        if (null != uip)
        {
            uip.Set(true);
        }
        SelectRole(charas[0]);
    }

    //销毁创建角色表面状态
    public void DestroyFoleFix()
    {
        // Pops from the end until empty, destroying each entry that still exists. Entries that are
        // already destroyed compare equal to null in Unity and are just removed.
        while (listRoleFix.Count > 0)
        {
            if (null != listRoleFix[listRoleFix.Count - 1])
                GameObject.Destroy(listRoleFix[listRoleFix.Count - 1]);
            listRoleFix.RemoveAt(listRoleFix.Count - 1);
        }
       
    }

    /// <summary>
    /// 从资源文件里加载创角色
    /// </summary>
    /// <param name="info"></param>
    public void CreateAdvancePlayer(OccupationInfo info)
    {
        // Loads the model, then in its callback destroys the previous one and builds the new one
        // with materials, equipment and animator. The effects wait until the animator controller
        // has loaded.
        MiracleResourceManager.Instance.LoadAssetBundle(info.createModel, MiracleEnumType.TargetType.CHAR, typeof(GameObject), asset => 
        {
            //加载完毕之后销毁上一次模型，每一次创角要切职业都会释放模型
            if (null != target)
            {
                DestoryModelMeshAndMaterial(target.transform);
            }
            //创建角色
            target = (GameObject.Instantiate(asset)) as GameObject;
            // The model stays hidden until the first effect for its occId loads; if no
            // CreateRoleEff row matches, nothing here shows it.
            target.SetActive(false);
            target.transform.parent = m_parent;
            target.transform.localPosition = Vector3.zero;
            // Scale is stored in units of 1/10000, so a scale of 10000 gives 1 and 5000 gives 0.5.
            target.transform.localScale = Vector3.one * info.scale * 0.0001f;

            //更新材质
            UpdateCreateModelMaterail(target, info);

            //装备武器与翅膀
            StartCoroutine(EquipWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info));
            // Each slot runs in its own coroutine; each one waits a frame before it reads target.
            StartCoroutine(EquipWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info));
            StartCoroutine(EquipWeaponOrWing(BodyPosition.BodyPosition_Wing, info));

            //加载动作

            var anim = target.GetComponent<Animator>();

            string assetName = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(assetName);

            MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object asset1)
            {
                if (null != anim)
                {
                    anim.runtimeAnimatorController = (RuntimeAnimatorController)asset1;
                    // Clears the previous model's effects just before the new model's effects
                    // start loading.
                    DestroyFoleFix();

                    foreach (var item in InfoMgr<CreateRoleEff>.Instance.InfoDic)
                    {
                        if (item.Value.occ == info.occId)
                        {
                            GameObject particle = null;
                            // tempItem keeps this row for the load callback below.
                            KeyValuePair<int, CreateRoleEff> tempItem = item;
                            MiracleResourceManager.Instance.LoadAssetBundle(item.Value.effName, MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(UnityEngine.Object asset2)
                            {
                                // The callback reads the field target when the effect finishes
                                // loading, and does nothing if it has been cleared.
                                if (null == target)
                                    return;

                                target.SetActive(true);
                                particle = asset2 as GameObject;
                                //创建特效，并且销毁原来的
                                if (null != particle)
                                {
                                    GameObject fx = (GameObject)GameObject.Instantiate(particle, Vector3.zero, Quaternion.identity);
                                    if (!string.IsNullOrEmpty(tempItem.Value.parent))
                                    {
                                        // A non-empty parent is a bone path relative to the model
                                        // root; an empty one puts the effect under m_parent.
                                        var parent = target.transform.Find(tempItem.Value.parent).transform;
                                        fx.transform.parent = parent;
                                    }
                                    else
                                    {
                                        fx.transform.parent = m_parent;
                                    }

                                    fx.transform.localPosition = Vector3.zero;
                                    fx.transform.localEulerAngles = Vector3.zero;
                                    // Tracked so DestroyFoleFix removes it with the model's other
                                    // effects.
                                    listRoleFix.Add(fx);
                                }
                                else
                                {
                                    DebugUtil.LogError("cant find create role eff " + item.Value.effName);
                                }
                                if (null != anim)
                                {
                                    // Login is played again after each matching effect loads.
                                    anim.Play("Login");
                                }
                            });
                        }
                    }
                }
            });
        });
    }

    //翅膀资源 与 武器的装备
    public IEnumerator EquipWeaponOrWing(BodyPosition pos, OccupationInfo occInfo)
    {
        // Waits one frame after the coroutine starts before reading any equipment data.
        yield return null;
        string equips = "";
        string parentRelative = "";
        int equipId = 0;
        if (pos == BodyPosition.BodyPosition_WeaponLeft)
        {
            // baseEquips layout: left weapon id at 1 with bone path at 8, right weapon id at 4
            // with bone at 9, wing asset at 6 with bone at 7. If TryParse fails, equipId stays 0.
            int.TryParse(occInfo.baseEquips[1], out equipId);
            EnhanceWeaponModelInfo wInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipId);
            if (wInfo != null)
            {
                // The weapon asset name is the model prefix joined to sufix[5].
                equips = wInfo.prefix + wInfo.sufix[5];
                parentRelative = occInfo.baseEquips[8];
            }

        }
        else if (pos == BodyPosition.BodyPosition_WeaponRight)
        {
            int.TryParse(occInfo.baseEquips[4], out equipId);
            EnhanceWeaponModelInfo wInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipId);
            if (wInfo != null)
            {
                equips = wInfo.prefix + wInfo.sufix[5];
                parentRelative = occInfo.baseEquips[9];
            }
        }
        else if (pos == BodyPosition.BodyPosition_Wing)
        {
            equips = occInfo.baseEquips[6];
            parentRelative = occInfo.baseEquips[7];
        }
        // A slot is skipped when either the asset or the bone path is empty, for example when the
        // weapon row is missing.
        if (!String.IsNullOrEmpty(parentRelative) && !String.IsNullOrEmpty(equips))
        {
            Transform parent = target.transform.FindChild(parentRelative);
            if (null != parent)
            {
                // Children already on the bone are removed, so a slot never holds two items.
                Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
                if (pos == BodyPosition.BodyPosition_Wing)
                {
                    MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WING, typeof(GameObject), asset =>
                    {
                        if (null != parent)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(asset);
                            go.transform.parent = parent;

                            go.transform.localRotation = Quaternion.identity;
                            go.transform.localPosition = Vector3.zero;

                            var wing = go.GetComponent<Animator>();

                            // The wing's animator controller is a separate ACTION asset named
                            // after the wing plus "Wing".
                            MiracleResourceManager.Instance.LoadAssetBundle(equips + "Wing", MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), asset1 =>
                            {
                                if (null != wing)
                                {
                                    wing.runtimeAnimatorController = (RuntimeAnimatorController)asset1;
                                }
                            });
                        }
                    });
                }
                else
                {
                    MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject), asset =>
                    {
                        if (null != parent)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(asset);
                            go.transform.parent = parent;

                            go.transform.localRotation = Quaternion.identity;
                            go.transform.localPosition = Vector3.zero;
                        }
                    });

                }
            }
        }
    }

    //根据部位替换创建角色模型的材质
    public void UpdateCreateModelMaterail(GameObject target, OccupationInfo occInfo)
    {
        // Name checks run in order and the first match wins: helmet 1, hand 3, foot 5, chest 2,
        // leg 4. A renderer matching none keeps its materials; inactive children are included.
        SkinnedMeshRenderer[] skins = target.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int i = 0; i < skins.Length; i++)
        {
            if (skins[i].name.Contains("helmet"))
            {
                ReplaceMaterial(1, occInfo, skins[i]);
            }
            else if (skins[i].name.Contains("hand"))
            {
                ReplaceMaterial(3, occInfo, skins[i]);
            }
            else if (skins[i].name.Contains("foot"))
            {
                ReplaceMaterial(5, occInfo, skins[i]);
            }
            else if (skins[i].name.Contains("chest"))
            {
                ReplaceMaterial(2, occInfo, skins[i]);
            }
            else if (skins[i].name.Contains("leg"))
            {
                ReplaceMaterial(4, occInfo, skins[i]);
            }
        }
    }

    /// <summary>
    /// 按创建装备配置替换部位材质
    /// </summary>
    public void ReplaceMaterial(int idx, OccupationInfo occp, SkinnedMeshRenderer skinnedMeshRenderer)
    {
        // Slot numbers 1 to 5 map to createEquipId[0] to [4]; if the row is missing, the renderer
        // is left unchanged.
        EnhanceEquipModelInfo modelInfo = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(occp.createEquipId[idx - 1]);
        if (modelInfo == null)
            return;

        // Each '#'-separated name fills one material slot in order, with sufName[5] appended. For
        // "a#b", slot 0 gets "a"+suffix and slot 1 gets "b"+suffix. Slots past the list keep their
        // current materials.
        string[] preNames = modelInfo.preName.Split('#');
        string sufName = modelInfo.sufName[5];
        Material[] materials = new Material[skinnedMeshRenderer.sharedMaterials.Length];
        for (int i = 0; i < skinnedMeshRenderer.sharedMaterials.Length; i++)
        {
            materials[i] = skinnedMeshRenderer.sharedMaterials[i];
        }
        for (int i = 0; i < preNames.Length; i++)
        {
            StringJoinner joinner = new StringJoinner();
            joinner += preNames[i];
            joinner += sufName;
            Singleton<ToolHelper>.Instance.LoadMaterail(joinner.ToString(), ref materials[i]);
            joinner.Clear();
        }
        // The array is assigned back because editing the array returned by sharedMaterials does
        // not change the renderer.
        skinnedMeshRenderer.sharedMaterials = materials;
    }

    public IEnumerator LoadSelectCharator(OccupationInfo info)
    {
        // Waits for the scene to finish loading before it builds the model.
        yield return StartCoroutine(LoadCharactorScene(info.sceneName));
        //当创建角色和加载动作后都加载之后才创建角色
        CreateAdvancePlayer(info);
    }

    public IEnumerator LoadCharactorScene(string nextScene, System.Action action = null)
    {
        // If the scene is already loaded, nothing runs, and action is not called either.
        if (Application.loadedLevelName != nextScene)
        {
            // 获取 ab 主文件, 因为是本地加载, 应该不会出现文件不存在
            string filepath = FileHelper.Instance.readOnlyPath + nextScene.ToLower() + ".unity.a";
            string path = "";
            //if exsits in readonly path
            if (FileHelper.Instance.Exists(filepath))
            {
                path = "file:///" + filepath;
            }
            else
            {
                path = FileHelper.Instance.datapath + nextScene.ToLower() + ".unity.a";
            }           
            using (UnityEngine.WWW www = new UnityEngine.WWW(path))
            {
                yield return www;
                if (null != www.error)
                {
                    DebugUtil.LogError(www.error);
                }
                else
                {
                    var ab = www.assetBundle;
                    AsyncOperation async = UnityEngine.Application.LoadLevelAsync(nextScene);
                    yield return (async);
                    // Unload(false) frees the bundle but keeps the scene objects already loaded
                    // from it; action runs only after a successful load.
                    ab.Unload(false);
                    if (null != action)
                    {
                        action();
                    }
                }
            }
        }
    }


    public void ChangeRole(GameObject go)
    {
        // 0 for the left button, 1 for the right, -1 if go is not one of them.
        idx = System.Array.IndexOf(m_BtnBlack, go);

        var active = UIToggle.GetActiveToggle(charaGroup);
        if (null != active)
        {
            var roleBase = active.transform.parent.GetComponent<MiracleUIRegisterRole>();
            // The first use of a generic base button rewrites its roleType to the class base type
            // chosen by transform name. Mysterious returns here, leaving the left/right visuals
            // unchanged.
            if (roleBase.roleType == OccupationType.Occupation_Base)
            {
                if (roleBase.transform.name.Equals("Swordman"))
                {
                    roleBase.roleType = OccupationType.Occupation_Swardman_Base;
                }
                else if (roleBase.transform.name.Equals("Magician"))
                {
                    roleBase.roleType = OccupationType.Occupation_Wizerd_Base;
                }
                else if (roleBase.transform.name.Equals("Archer"))
                {
                    roleBase.roleType = OccupationType.Occupation_Archer_Base;
                }
                else if (roleBase.transform.name.Equals("Mysterious"))
                {
                    return;
                }
            }
            // The row key is the class base type's value plus idx plus 1: the left choice reads
            // base+1 and the right reads base+2.
            var info = InfoMgr<OccupationInfo>.Instance.GetInfo((int)roleBase.roleType + idx + 1);
            if (info != null)
            {

                // Stored so the next random name picks boy or girl names from this occupation.
                this.selectOccp = info.occId;

                //改变介绍信息
                string role_introduce = Singleton<MiracleLanguageManager>.Instance.GetText(info.descID);
                SetDescription(role_introduce);
                //left and right
                SetOccpInfos(info);

                //左下角的职业角色界面 装备含权限修改
                SetOccPowerView(info);

                //动态加载背景
                UpdateCharatorBg(MiracleGlobal.Instance.lastTag, MiracleGlobal.Instance.RegTag);
                CreateAdvancePlayer(info);
            }
        }

        // Shows the chosen side lit and the other side clickable; an idx of -1 changes neither.
        if (idx == 0)
        {
            m_BtnLight[0].SetActive(true);
            m_BtnLight[1].SetActive(false);
            m_BtnBlack[0].SetActive(false);
            m_BtnBlack[1].SetActive(true);
        }
        else if (idx == 1)
        {
            m_BtnLight[1].SetActive(true);
            m_BtnLight[0].SetActive(false);
            m_BtnBlack[0].SetActive(true);
            m_BtnBlack[1].SetActive(false);
        }
    }

    public void UpdateWidgetA()
    {
        // Fades in now; the coroutine plays the tween back after m_time seconds.
        tweenAlpha.Play(true);
        StartCoroutine(ResetColorA());
    }


    //A字段渐变到0
    public IEnumerator ResetColorA()
    {
        yield return new WaitForSeconds(m_time);
        tweenAlpha.Play(false);
    }
   
    /// <summary>
    /// 点击4个选择剑士对应label内容变化
    /// </summary>
    /// <param name="go"></param>
    public void SelectRole(GameObject go)
    {
        // The clicked object is the "dark" child, so the role component is read from its parent.
        MiracleUIRegisterRole role = go.transform.parent.GetComponent<MiracleUIRegisterRole>();        

        // m_selectType stores the type as read before the rewrite below, so clicking the same
        // button twice does nothing the second time.
        if (m_selectType == role.roleType)
            return;
        this.m_selectType = role.roleType;
        if (role.roleType == OccupationType.Occupation_Base)
        {
            if (role.transform.name.Equals("Swordman"))
            {
                role.roleType = OccupationType.Occupation_Swardman_Base;
            }
            else if (role.transform.name.Equals("Magician"))
            {
                role.roleType = OccupationType.Occupation_Wizerd_Base;
            }
            else if (role.transform.name.Equals("Archer"))
            {
                role.roleType = OccupationType.Occupation_Archer_Base;
            }
            else if (role.transform.name.Equals("Mysterious"))
            {
                return;
            }
        }
        // After a class change the description fades, and the left advance choice is selected by
        // default.
        UpdateWidgetA();
        ChangeRole(m_BtnBlack[0]);

    }

    /// <summary>
    /// 给创建角色显示左右 旁边的 职业点
    /// </summary>
    /// <param name="info"></param>
    public void SetOccpInfos(OccupationInfo info)
    {
        // Copies every row that shares the group of info. Rows whose baseOcc is not 1 fill the
        // icon slots in the order the dictionary returns them, first into slot 0 and then slot 1.
        List<OccupationInfo> ret = new List<OccupationInfo>(InfoMgr<OccupationInfo>.Instance.InfoDic.Values);
        List<OccupationInfo> list = ret.FindAll
        (
        delegate(OccupationInfo temp)
        {
            return temp.group == info.group;
        }
        );
        int next = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].baseOcc != 1)
            {
                m_LabLight[next].spriteName = list[i].occpIcon;
                m_LabBlack[next].spriteName = list[i].occpIcon;
                next++;
            }
        }

    }

    public void SetDescription(string describe)
    {
        m_describe.text = describe;
    }
    private void OnDrag(Vector2 delta)
    {
        // If target is null, the first child under m_parent is taken as the model to turn.
        if(null == target &&  null != m_parent && 0 < m_parent.childCount)
            target = m_parent.GetChild(0).gameObject;
        if (null != target)
        {
            // Turns the model about its own up axis by -0.5 degrees per pixel of horizontal drag,
            // so dragging 20 pixels right turns it -10 degrees.
            target.transform.Rotate(target.transform.up, -0.5f * delta.x);
        }
    }

    /// <summary>
    /// 卸载自己对目标的一切引用
    /// </summary>
    public void OnDestroy()
    {
        // Only the reference is cleared; the model object itself is not destroyed here.
        target = null;
    }

    /// <summary>
    /// 销毁材质和模型
    /// </summary>
    /// <param name="parent"></param>
    public void DestoryModelMeshAndMaterial(Transform parent)
    {
        // Only meshes named with "CombineMesh" and materials named with "CombineMaterial" are
        // destroyed, so other shared assets are left alone. The whole object is then destroyed at
        // once.
        if (parent != null)
        {
            var skins = parent.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            if (skins.Length > 0)
            {
                for (int i = 0; i < skins.Length; i++)
                {
                    if (skins[i] == null)
                        continue;
                    if (skins[i].sharedMesh != null && skins[i].sharedMesh.name.Contains("CombineMesh"))
                    {
                        GameObject.DestroyImmediate(skins[i].sharedMesh);
                    }
                    for (int j = 0; j < skins[i].sharedMaterials.Length; j++)
                    {
                        if (skins[i].sharedMaterials[j] != null && skins[i].sharedMaterials[j].name.Contains("CombineMaterial"))
                        {
                            GameObject.DestroyImmediate(skins[i].sharedMaterials[j]);
                        }
                    }
                }
            }
            GameObject.DestroyImmediate(parent.gameObject);
        }
    }


    /// <summary>
    /// 注册英雄
    /// </summary>
    /// <param name="go">Go.</param>
    public void RegisterRole(GameObject go)
    {
        //加超时ui关闭操作
        MiracleUIManager.Instance.SetTimeUpdata(go.GetComponent<UISprite>(), 3, MiracleEnumType.TimerType.up);
        // Starts a timer on the button's sprite, then checks the name and sends the request.
        RegisterHero();
    }

    /// <summary>
    /// 注册英雄
    /// </summary>
    public void RegisterHero()
    {
        // Checks run in order: empty after trimming, shorter than the ConstData 220 limit,
        // shielded word, then IsStringOutLimit. Each failure stops the send; the last one shows no
        // tip here. With a limit of 2, " A " trims to "A" and is rejected.
        string name = m_User.value;

        //名字【MIR-4255】解决创建角色屏蔽字检查问题
        name = name.Trim();
        if (string.IsNullOrEmpty(name))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5042), true, false);
            return;
        }
        ConstData pTextLimit = InfoMgr<ConstData>.Instance.GetInfo(220);
        if(name.Length < int.Parse(pTextLimit.constdata))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5208), true, false);
            return;
        }
        //名字跳转到聊天屏蔽
        if (Singleton<ToolHelper>.Instance.HasShieldWordName(name))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000130), true, false);
            return;
        }
        if (Singleton<ToolHelper>.Instance.IsStringOutLimit(name))
        {
            return;
        }
        //名字【MIR-4255】
        var active = UIToggle.GetActiveToggle(charaGroup);
        // The role comes from the checked class button's parent, which is the same lookup
        // ChangeRole uses.
        var roleSel = active.transform.parent.GetComponent<MiracleUIRegisterRole>();
        if (null == roleSel)
            return;

        SendRoleCreateReq(roleSel, name);
    }


    //发送后端创建英雄网络请求，后台要求我们断线重连
    public void SendRoleCreateReq(MiracleUIRegisterRole role, string name)
    {
        //发送创建英雄请求网络数据包，后端硬编码了，不想这样，现在没办法了
        CmdRoleCreateReq req = new CmdRoleCreateReq();
      
        //在工具类Retain函数处理过导致名字和文本框不一致 
        req.name = Singleton<ToolHelper>.Instance.ConvertStringToByte(name);
        // Sends the button's roleType, which is the class base type, not the occId of the row the
        // left/right buttons picked.
        req.occupation = (uint)role.roleType;
        // The request is serialized through Message<RegisterRoleMessage> and handed to NetClient.
        var data = Message<RegisterRoleMessage>.Instance.GetData(req);
        NetClient.Instance.SendData(data);
    }
}
