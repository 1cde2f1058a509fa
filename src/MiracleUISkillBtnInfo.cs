/*
 * Drives one skill button's cooldown and mana display. CountDownTime starts a countdown held in
 * value and totalTime. Each Update subtracts frame time, fills the cooling sprite, writes the
 * whole seconds left to the labels, keeps the mask collider on, and grays the mp sprite whenever
 * current mana is below the skill's cost. When the fill drops under 1%, the button resets and
 * SetLight plays a short flash. WaitEnd then finds or builds a quad effect object, and Update
 * keeps its visibility in step with the main UI until WaitTime or SetLight hides it. isstart,
 * isshow and isStartWaitTimeRoutine gate these stages so each starts once per cycle.
 */
using UnityEngine;
using System.Collections;

public class MiracleUISkillBtnInfo : MonoBehaviour {

    private UITexture mEffectLight;
    private Vector3 startvec;
    /// <summary>
    /// Update looks up the SkillInfo by this id, and the skill's mana cost decides whether mpMask
    /// is grayed.
    /// </summary>
    [HideInInspector]
    public int skillID;
    string tranfName="";
    /// <summary>
    /// Stays false while a WaitTime coroutine is pending, so Update starts only one at a time.
    /// </summary>
    bool isStartWaitTimeRoutine=true;
    /// <summary>
    /// 全局cooling
    /// </summary>
    public GameObject spriteMask;
    GameObject coolingobj;
    UISprite coolingmak;
    UILabel countLab;
    UILabel m_label;
    UISprite bldSprite;// 使用额外的SPRITE，用来覆盖Label，使得没有字体出现
    /// <summary>
    /// Records which atlas mpMask currently holds, so Update swaps it only when the mana state
    /// changes, not every frame.
    /// </summary>
    AtlasType atlasType;
    /// <summary>
    /// Seconds of cooldown left; zero or below means no countdown is running, and
    /// ResetMaskCollderState sets it to -1.
    /// </summary>
    public float value;
    /// <summary>
    /// The last number written to countLab, so its text is rebuilt only when the whole second
    /// changes.
    /// </summary>
    int countVal;
    [HideInInspector]
    public float totalTime;
    bool init = false;
    int skillmp;

    /// <summary>
    /// mp
    /// </summary>
    public UISprite mpMask;
    public BoxCollider boxCollider;

    UIPanel taskPanel;

    void Awake()
    {
        InitComponent();
    }
    /// <summary>
    /// Runs once. The mask, spr_target and the mask's collider are required children; EffectLight,
    /// maskLight, Label and Sprite02 are optional, and their fields stay null when absent.
    /// </summary>
    public void InitComponent()
    {
        if (init)
            return;
        init = true;
        Transform thisTransform = this.transform;
        spriteMask = thisTransform.FindChild("mask").gameObject;
        spriteMask.gameObject.SetActive(false);
        mpMask = thisTransform.FindChild("spr_target").GetComponent<UISprite>();
        mpMask.color = Color.white;
        boxCollider = thisTransform.FindChild("mask").GetComponent<BoxCollider>();
        if (base.transform.Find("EffectLight") != null)
        {
            mEffectLight = thisTransform.Find("EffectLight").GetComponent<UITexture>();
            mEffectLight.transform.localPosition = new Vector3(0.8f, 0.8f, 0.8f);
            // The resting position is captured after being set here, and SetLight restores the
            // light to it.
            startvec = mEffectLight.transform.localPosition;
            mEffectLight.gameObject.SetActive(false);
        }

        if (base.transform.Find("maskLight") != null)
        {
            coolingobj = thisTransform.Find("maskLight").gameObject;
            coolingobj.SetActive(false);
            coolingmak = thisTransform.Find("maskLight/maskLightout").GetComponent<UISprite>();
            countLab = thisTransform.Find("maskLight/Countlable").GetComponent<UILabel>();
        }

        var skillLabel = thisTransform.FindChild("Label");
        if (null != skillLabel)
        {
            m_label = skillLabel.GetComponent<UILabel>();
        }

        var skillLabel2 = thisTransform.FindChild("Sprite02");
        if (null != skillLabel2)
        {
            bldSprite = skillLabel2.GetComponent<UISprite>();
        }

        tranfName = this.transform.name;
    }

    /// <summary>
    /// A time of zero is ignored and changes nothing; mp is stored as skillmp, with -1 as its
    /// default. Setting value starts the countdown that Update runs, and the mask and its collider
    /// are switched on.
    /// </summary>
    public void CountDownTime(float time, int mp = -1)
    {
        if (time == 0)
            return;
        skillmp = mp;
        value = time;
        totalTime = time;
        
        if (null != bldSprite)
        {
            bldSprite.gameObject.SetActive(false);
        }

        if (null != m_label)
        {
            m_label.gameObject.SetActive(true);
            if (!m_label.enabled)
            {
                m_label.enabled = true;
            }
        }

        if ( null != spriteMask)
        {
            spriteMask.gameObject.SetActive(true);
            if (!boxCollider.enabled)
                boxCollider.enabled = true;
        }
    }

    /// <summary>
    /// 计数时间到达后，归位的动作
    /// </summary>
    public void ResetMaskCollderState()
    {
        InitComponent();
        // A value of -1 sends Update into its idle branch on the next frame.
        this.value = -1;
        Reset();
        spriteMask.gameObject.SetActive(false);
        if (coolingobj != null)
        {
            coolingmak.fillAmount = 0;
            coolingobj.SetActive(false);
        }
        boxCollider.enabled = false;
    }

    /// <summary>
    /// Stops any running SetLight or WaitTime coroutine and sets isstart back to true. The effect
    /// object is hidden and isshow cleared, so Update stops managing its visibility.
    /// </summary>
    public void Reset()
    {

        StopAllCoroutines();
        isstart = true;
        if (null != spriteMask)
        {
            spriteMask.gameObject.SetActive(false);
        }

        if (obj != null)
        {
            if (obj.activeSelf)
            {
                isshow = false;
                obj.SetActive(false);
            }
        }

        if (mEffectLight != null)
        {
            if (mEffectLight.gameObject.activeSelf)
            {
                mEffectLight.transform.localPosition = new Vector3(0.8f, 0.8f, 0.8f);
                mEffectLight.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// left is measured against Time.realtimeSinceStartup as the moment the cooldown began. With
    /// totalTime 10, left 100 and the clock at 105, value becomes 5; at 112 it would be -2 and the
    /// button resets at once. If no countdown was ever started, nothing happens after Reset.
    /// </summary>
    public void SetLeftTime(float left)
    {
        Reset();
        if (totalTime == 0)
            return;
        value = totalTime - (Time.realtimeSinceStartup - left);
        if (value <= 0)
        {
            ResetMaskCollderState();
        }
    }

    /// <summary>
    /// Looked up lazily and cached once found; a null result is retried on the next access.
    /// </summary>
    UIPanel TaskPanel
    {
        get
        {
            if (taskPanel == null)
            {
                taskPanel = MiracleUIManager.Instance.GetUIRoot<UIPanel>(MiracleEnumType.UIType.GameUI);
            }
            return taskPanel;
        }
    }

    void Update()
    {
        // Retries the lookup each frame until skill info exists for skillID.
        if (skill == null)
        {
            skill = InfoMgr<SkillInfo>.Instance.GetInfo(skillID);
        }

        if (skill != null)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                // Mana below the skill's cost grays mpMask; enough mana restores the normal atlas.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.curMp < skill.costMana)
                {
                    if (atlasType != AtlasType.ATLAS_GRAY)
                    {
                        mpMask.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(mpMask.atlas);
                        atlasType = AtlasType.ATLAS_GRAY;
                    }
                }
                else
                {
                    if(atlasType != AtlasType.ATLAS_NORMAL)
                    {
                        mpMask.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(mpMask.atlas);
                        atlasType = AtlasType.ATLAS_NORMAL;
                    }
                }
            }
        }

        if (value > 0)
        {
            value -= Time.deltaTime;
            if (coolingobj != null && value > 0 && isstart)
            {
                coolingobj.SetActive(true);
                spriteMask.gameObject.SetActive(true);
                coolingmak.fillAmount = value / totalTime;
                countLab.gameObject.SetActive(true);
                // countLab shows whole seconds rounded up, so value 2.3 shows 3 and value 0.4
                // shows 1, and the text changes only when that number does.
                if (countVal != (int)value + 1)
                {
                    countVal = (int)value + 1;
                    countLab.text = (((int)value + 1).ToString());
                }
            }

            if (null != m_label)
            {
                // m_label gets the same rounded-up count, formatted by ConvertToTimeMini.
                if (value / totalTime > 0)
                {
                    m_label.text = Singleton<ToolHelper>.Instance.ConvertToTimeMini((uint)value + 1);
                }
            }

            // Keeps the collider on while time remains and turns it off on the frame the count
            // reaches zero or below.
            bool flag = true;
            if (value <= 0)
            {
                flag = false;
            }
            else if (!boxCollider.enabled)
                boxCollider.enabled = true;
            if (!flag && boxCollider.enabled)
            {
                boxCollider.enabled = false;
            }
        }
        else
        {
            // Idle state: the label and mask are hidden and the covering Sprite02 is shown again;
            // everything after this waits until a hero exists.
            if ( null != m_label)
            {
                if (m_label.gameObject.activeSelf)
                {
                    m_label.gameObject.SetActive(false);
                    if (null != spriteMask)
                    {
                        spriteMask.gameObject.SetActive(false);
                    }
                }
            }

            if (null != bldSprite)
            {
                if (!(bldSprite.gameObject.activeSelf))
                {
                    bldSprite.gameObject.SetActive(true);
                }
            }

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
                return;

            if (coolingobj != null)
            {
                if (coolingobj.activeSelf)
                {
                    coolingobj.SetActive(false);
                    spriteMask.gameObject.SetActive(false);
                }
            }

            if(obj!=null)
            {
                // Starts a single WaitTime for each showing of the effect object, which hides it
                // one second later.
                if (obj.activeSelf&&isStartWaitTimeRoutine)
                {
                    isStartWaitTimeRoutine = false;
                    StartCoroutine(WaitTime());
                }
            }
        }
        // Fires when the cooling fill is nearly empty while the mask is still up. Reset inside
        // ResetMaskCollderState stops all coroutines and sets isstart back to true, so SetLight
        // has to start after it or it would be stopped at once. The hidden mask keeps this from
        // firing again on the next frame.
        if (coolingobj != null && coolingmak.fillAmount < 0.01f && isstart && mEffectLight != null && spriteMask.gameObject.activeSelf)
        {
            isstart = false;
            ResetMaskCollderState();
            StartCoroutine(SetLight());
        }

        // While isshow is set, the effect object is shown only when the UI camera is on, the main
        // panel is up, the loaded level index is not 2 and the parent widget is visible. A fully
        // transparent GameUI root, an active task main menu or an open chat emotion list hides it.
        if (obj != null)
        {
            if (isshow)
            {
                if (null != TaskPanel)
                {
                    if (TaskPanel.alpha == 0)
                    {
                        obj.SetActive(false);
                        return;
                    }
                }
                if (UICamera.mainCamera.enabled)
                {
                    bool maincondition = false;
                    maincondition = MiracleUIManager.Instance.isMainPanel && Application.loadedLevel != 2 && transform.parent.GetComponent<UIWidget>().alpha != 0;
                    obj.SetActive(maincondition);
                    if (MiracleTaskManager.Instance.MainMenu != null)
                    {
                        if (MiracleTaskManager.Instance.MainMenu.gameObject.activeSelf)
                            obj.SetActive(false);
                    }
                    if (MiracleChatPanel.Instance != null)
                    {
                        if (MiracleChatPanel.Instance.gameObject.activeSelf)
                        {
                            if (MiracleChatPanel.Instance.m_Emotion.transform.childCount > 0)
                            {
                                if (MiracleChatPanel.Instance.m_Emotion.transform.GetChild(0).gameObject.activeSelf)
                                {
                                    obj.SetActive(false);
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    obj.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// isstart gates the cooling display and the flash trigger; isshow lets Update drive the effect
    /// object's visibility.
    /// </summary>
    bool isstart = true;
    bool isshow = true;
   
    /// <summary>
    /// The scale tween is set for 0.3 s but stopped after 0.1 s, so the light never reaches 1.2.
    /// After the flash, the effect object is fetched or built and left to Update's visibility rules
    /// for half a second. It is then hidden, and isstart is set so the next countdown can run.
    /// </summary>
    public IEnumerator SetLight()
    {
        mEffectLight.gameObject.SetActive(true);
        iTween.ScaleTo(mEffectLight.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1.2f), "islocal", true, "time", 0.3f));
        yield return new WaitForSeconds(0.1f);
        iTween.Stop(mEffectLight.gameObject);
        mEffectLight.gameObject.SetActive(false);
        WaitEnd();
        isshow = true;
        yield return new WaitForSeconds(0.5f);
        mEffectLight.transform.localPosition = startvec;
        if(obj!=null)
        {
            
            isshow = false;
            obj.SetActive(false);
        }
        isstart = true;
    }

    GameObject obj;
    SkillInfo skill;

    /// <summary>
    /// Reuses an existing UISkillEffect child when there is one. Otherwise it builds a 70 by 70
    /// quad on the UI layer, 35 units right of the button and rotated by (0, -90, 90). The material
    /// loads asynchronously and the mesh is assigned in the same callback, so the quad draws
    /// nothing until the material arrives. countLab is hidden only when a new object is built.
    /// </summary>
    public void WaitEnd()
    {
        if (base.transform.Find("UISkillEffect") != null)
        {
            obj = base.transform.Find("UISkillEffect").gameObject;
            return;
        }
        countLab.gameObject.SetActive(false);
        GameObject op = new GameObject();
        op.transform.parent = base.transform;
        op.name = "UISkillEffect";
        op.transform.localScale = Vector3.one;
        op.layer = LayerMask.NameToLayer("UI");
        MeshFilter mf = op.AddComponent<MeshFilter>();
        MeshRenderer mr = op.AddComponent<MeshRenderer>();
        op.transform.localPosition = new Vector3(35, 0, 0);
        op.transform.localEulerAngles = new Vector3(0, -90, 90);
        Mesh mesh = CreateRectMesh(70, 70);
        MiracleResourceManager.Instance.LoadAssetBundle("Fx_uiskill_effect", MiracleEnumType.TargetType.MATERIAL, typeof(Material), delegate(Object asset)
        {
            mr.material = (Material)asset;
            mr.material.renderQueue = 3500;
            mf.mesh = mesh;
        });

        obj = op;
    }

    /// <summary>
    /// Only its length, 4, is read, to size the vertex array in CreateRectMesh.
    /// </summary>
    Vector3[] rectPositions = new Vector3[4];
    //创建一个简单的矩形 
    Mesh CreateRectMesh(float length, float width)
    {
        // Builds a flat quad in the local XZ plane: x runs from -width/2 to width/2 and z from 0
        // to length, so 70 by 70 gives x from -35 to 35 and z from 0 to 70. Triangles 0,2,1 and
        // 0,3,2 cover it, and the UVs map corner 0 to (0,0) and corner 2 to (1,1).
        Mesh m = new Mesh();

        Vector3[] Vertices = new Vector3[rectPositions.Length];
        Vertices[0] = Vector3.right * width / 2;
        Vertices[1] = Vector3.forward * length + Vector3.right * width / 2;
        Vertices[2] = Vector3.forward * length - Vector3.right * width / 2;
        Vertices[3] = -Vector3.right * width / 2;

        Vector2[] Uv = new Vector2[Vertices.Length];
        Uv[0] = new Vector2(0, 0);
        Uv[1] = new Vector2(0, 1);
        Uv[2] = new Vector2(1, 1);
        Uv[3] = new Vector2(1, 0);

        int[] Triangles = new int[6] { 0, 2, 1, 0, 3, 2 };

        m.vertices = Vertices;
        m.uv = Uv;
        m.triangles = Triangles;
        m.RecalculateNormals();
        m.RecalculateBounds();
        m.Optimize();
        m.name = "SkillBtnInfoMesh";

        return m;
    }

    /// <summary>
    /// After one second, hides the effect object if it is still shown, then re-arms the WaitTime
    /// trigger and isstart.
    /// </summary>
    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(1);
        if (obj != null)
        {
            if (obj.activeSelf)
            {
                isshow = false;
                obj.SetActive(false);
            }
        }
        isStartWaitTimeRoutine = true;
        isstart = true;
    }

}
