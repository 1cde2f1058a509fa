/*
 * Shows the ownership state of one resource-area monster in a PVP instance through a flag textured
 * by camp, a light ring tinted by camp, and five capture-progress effects. Awake finds the child
 * nodes and starts asynchronous loads of the flag textures and both effect prefabs. Each load
 * callback builds or colors its own part whenever it arrives. While enabled, two event-center
 * notifications drive updates: a camp change recolors the flag and ring, and an area info update
 * lights the progress effects. The camp is derived from the shared PVP instance area list and the
 * local hero's camp, keyed by monsterId.
 */
using Proto;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIOccRes : MonoBehaviour
{
    /// <summary>
    /// Starts inactive; only SetFlagColor shows it, and only once a texture for the current camp
    /// has loaded.
    /// </summary>
    private GameObject go_Flag; 
    private GameObject go_LightRingNode;           //光圈特效节点
    /// <summary>
    /// Filled in OnParseComponent from children named "01" to "05"; its length sets how many
    /// progress effects are spawned.
    /// </summary>
    private GameObject[] arr_ProgressEffectNode = new GameObject[5];      //采集进度特效
 
    private GameObject go_LightRing;               //光圈特效
    /// <summary>
    /// One spawned effect per progress node, in node order, so index i matches progress step i; it
    /// stays empty until the effect bundle loads, and until then the update loops do nothing.
    /// </summary>
    private List<GameObject> lst_ProgressEffect = new List<GameObject>();      //采集进度特效
 
    /// <summary>
    /// Each texture is keyed by the position of its name in resName, cast to OccResCamp.
    /// </summary>
    private Dictionary<OccResCamp, Texture> dict_FlagTexture = new Dictionary<OccResCamp, Texture>();       //阵旗
 
    /// <summary>
    /// Set from the parent's name in UpdateResAreaCampNtf or by SetOccResCampColor and 0 until
    /// then; every camp lookup and progress filter in this class uses it.
    /// </summary>
    private int monsterId;
 
    /// <summary>
    /// Order matters: a loaded texture's index in this list becomes its OccResCamp key.
    /// </summary>
    private List<string> resName = new List<string>
    {
        "Monster_184_c",
        "Monster_184_b",
        "Monster_184_a"
    };

    #region MonoBehaviour
    public void Awake()
    {
        // Awake runs before the first OnEnable, so the child nodes are found before any event
        // handler can use them.
        OnParseComponent();
        CreatEffect();
    }
 
    public void OnEnable()
    {
        // Handlers are registered only while enabled and removed in OnDisable, so an inactive
        // object receives no updates.
        OnRegisterEvent();
    }
 
    public void OnDisable()
    {
        OnUnregisterEvent();
    }
 
    public void OnDestroy()
    {
        ClearEffect();
    }
    #endregion

    public void OnParseComponent()
    {
        go_Flag = base.transform.FindChild("Monster_186").gameObject;
        go_LightRingNode = base.transform.FindChild("06").gameObject;
        for (int i = 0; i < arr_ProgressEffectNode.Length; i++)
        {
            // i + 1 is formatted with two digits: i = 0 gives "01", and i = 4 gives "05".
            arr_ProgressEffectNode[i] = base.transform.FindChild((i + 1).ToString("D2")).gameObject;
        }

        go_Flag.SetActive(false);
    }

    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateResAreaCampNtf>(UpdateResAreaCampNtf);
        MiracleEventCenter.Instance.Register<PVPInsResAreaInfo>(PVPInstanceUpdateResAreaInfoNtf);
    }
 
    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateResAreaCampNtf>(UpdateResAreaCampNtf);
        MiracleEventCenter.Instance.Unregister<PVPInsResAreaInfo>(PVPInstanceUpdateResAreaInfoNtf);
    }






    /// <summary>
    /// Starts three independent asset-bundle loads whose callbacks may run in any order and after
    /// this object is destroyed, so each callback checks this and its asset first.
    /// </summary>
    public void CreatEffect()
    {
        for (int i = 0; i < resName.Count; i++)
        {
            MiracleResourceManager.Instance.LoadAssetBundle(resName[i],
                MiracleEnumType.TargetType.MONSTER, typeof(Texture), (Object asset) =>
                {
                    // Unity's overloaded null check is true for a destroyed component, so a
                    // callback arriving after OnDestroy does nothing.
                    if (null == (Object) this || null == (Object) (Texture) asset)
                    {
                        return;
                    }
 
                    int index = resName.IndexOf(asset.name);
                    dict_FlagTexture.Add((OccResCamp) index, (Texture) asset);
 
                    //已经加载到有主的旗帜才加载贴图
                    if (index == (int) GetOccResCamp((int) monsterId))
                    {
                        // Textures for other camps are only stored here; one of them is applied
                        // later, when SetOccResCampColor changes the camp.
                        SetFlagColor(go_Flag.transform, (OccResCamp) index);
                    }
                });
        }
        //加载光圈特效
        MiracleResourceManager.Instance.LoadAssetBundle("Monster_lingdi_white",
            MiracleEnumType.TargetType.MONSTER, typeof(GameObject), (Object asset) =>
            {
                if (null == (Object) this || null == (Object) (GameObject) asset)
                {
                    return;
                }
 
                // The ring is parented under the "06" node and colored immediately from the camp
                // known for monsterId when the load completes.
                GameObject go = NGUITools.AddChild(go_LightRingNode, (GameObject) asset);
                go_LightRing = go;
                SetLightRingColor(go_LightRing.transform, GetOccResCamp((int) monsterId));
            });
        //加载特效
        MiracleResourceManager.Instance.LoadAssetBundle("Buff/Fx_lingdi_fire_y",
            MiracleEnumType.TargetType.FX, typeof(GameObject), (Object asset) =>
            {
                if (null == (Object) this || null == (Object) (GameObject) asset)
                {
                    return;
                }
 
                GameObject go = null;
                for (int i = 0; i < arr_ProgressEffectNode.Length; i++)
                {
                    // One copy per progress node, each starting neutral and hidden until an area
                    // info update shows it.
                    go = NGUITools.AddChild(arr_ProgressEffectNode[i], (GameObject) asset);
                    SetProgressEffectColor(go.transform, OccResCamp.Neutral);
                    go.SetActive(false);
                    lst_ProgressEffect.Add(go);
                }
            });
    }


    /// <summary>
    /// Destroys only the instances this component spawned; the flag textures are just dropped from
    /// the dictionary.
    /// </summary>
    public void ClearEffect()
    {
        if (null != go_LightRing)
        {
            Destroy(go_LightRing);
        }
        lst_ProgressEffect.ForEach((GameObject x) =>
        {
            if (null != x)
            {
                Destroy(x);
            }
        });
        lst_ProgressEffect.Clear();

        dict_FlagTexture.Clear();
    }







    public void UpdateResAreaCampNtf(object o, MiracleCmdPVPInstance_UpdateResAreaCampNtf ntf)
    {
        // The parent's name is taken as the monster id; a non-numeric name makes TryParse set
        // monsterId to 0, and the update is skipped.
        if (!int.TryParse(transform.parent.name, out monsterId))
        {
            return;
        }
        if (ntf.monsterId != monsterId)
        {
            return;
        }
 
        SetOccResCampColor(monsterId);
    }

    /// <summary>
    /// Lights the first curProcess effects in the capturing camp's color, shows the next one as
    /// neutral if the capture was broken, and hides the rest.
    /// </summary>
    public void PVPInstanceUpdateResAreaInfoNtf(object o, PVPInsResAreaInfo evt)
    {
        if (evt == null || evt.areaMonsterId != monsterId)
        {
            return;
        }
 
        int roleCamp = Singleton<MiraclePVPInstanceMessage>.Instance.GetRoleCamp(Singleton<MiracleHero>.Instance.onLineRoleID);
        // processCamp 0 means no capture is running in this area, so every effect is hidden.
        if (evt.processCamp == 0)
        {
            lst_ProgressEffect.ForEach((GameObject x) => { x.SetActive(false);});
            return;
        }
 
        GameObject go = null;
        for (int i = 0, count = lst_ProgressEffect.Count; i < count; i++)
        {
            go = lst_ProgressEffect[i];
            // Example with five effects, curProcess 3 and isBreak true: effects 0 to 2 show the
            // camp color, effect 3 shows neutral, and effect 4 is hidden. With curProcess 5 or
            // more, all five show the camp color.
            if (i < evt.curProcess)
            {
                go.SetActive(true);
                // The capturing camp maps to 1 when it equals the local role's camp and to 2
                // otherwise, and that number is cast to OccResCamp.
                SetProgressEffectColor(go.transform,
                    (OccResCamp) (evt.processCamp == roleCamp ? 1 : 2));
            }
            else if (i == evt.curProcess && evt.isBreak)
            {
                go.SetActive(true);
                SetProgressEffectColor(go.transform, OccResCamp.Neutral);
            }
            else
            {
                go.SetActive(false);
            }
        }
    }





    /// <summary>
    /// Stores the id so later progress events and texture-load callbacks use it, then recolors
    /// whichever of the flag and ring already exist.
    /// </summary>
    public void SetOccResCampColor(int monsterId)
    {
        this.monsterId = monsterId;
        OccResCamp occResCamp = GetOccResCamp(monsterId);
        if (null != go_Flag)
        {
            SetFlagColor(go_Flag.transform, occResCamp);
        }
        if (null != go_LightRing)
        {
            SetLightRingColor(go_LightRing.transform, occResCamp);
        }
    }


    /// <summary>
    /// Finds the area whose areaMonsterId matches. A missing area or a belongCamp of 0 or less
    /// gives Neutral, the local role's camp gives Friend, and any other camp gives Enemy.
    /// </summary>
    public OccResCamp GetOccResCamp(int monsterId)
    {
        PVPInsResAreaInfo info =
            Singleton<MiraclePVPInstanceMessage>.Instance.resAreaInfolist.Find(
                (PVPInsResAreaInfo x) => x.areaMonsterId == monsterId);
        if (info == null)
        {
            return OccResCamp.Neutral;
        }
 
        int roleCamp = Singleton<MiraclePVPInstanceMessage>.Instance.GetRoleCamp(Singleton<MiracleHero>.Instance.onLineRoleID);
        if (info.belongCamp <= 0)
        {
            return OccResCamp.Neutral;
        }
        if (info.belongCamp == roleCamp)
        {
            return OccResCamp.Friend;
        }

        return OccResCamp.Enemy;
    }


    /// <summary>
    /// Does nothing until this camp's texture has loaded; once it has, the flag is activated even
    /// if no SkinnedMeshRenderer is found under it.
    /// </summary>
    public void SetFlagColor(Transform tr, OccResCamp Camp)
    {
        if (!dict_FlagTexture.ContainsKey(Camp))
        {
            return;
        }
        if (null == dict_FlagTexture[Camp])
        {
            return;
        }
        tr.gameObject.SetActive(true);
        SkinnedMeshRenderer skinnedMeshRenderer = tr.GetComponentInChildren<SkinnedMeshRenderer>();
        if (null == skinnedMeshRenderer)
        {
            return;
        }
 
        // Reading .material gives this renderer its own material instance, so the texture change
        // does not touch the shared material asset.
        skinnedMeshRenderer.material.mainTexture = dict_FlagTexture[Camp];
    }

    /// <summary>
    /// The ring prefab must contain "plane" with the children "plane2", "plane3" and
    /// "CylinderEmitter04" at these paths.
    /// </summary>
    public void SetLightRingColor(Transform tr, OccResCamp Camp)
    {
        ParticleSystem ps = tr.FindChild("plane").GetComponent<ParticleSystem>();
        ParticleSystem ps2 = tr.FindChild("plane/plane2").GetComponent<ParticleSystem>();
        ParticleSystem ps3 = tr.FindChild("plane/plane3").GetComponent<ParticleSystem>();
        MeshRenderer mr = tr.FindChild("plane/CylinderEmitter04").GetComponent<MeshRenderer>();
        // A camp value other than the three listed leaves the current colors unchanged.
        switch (Camp)
        {
            case OccResCamp.Neutral: //中立
                ps.startColor = new Color(0.98823529f, 1f, 1f, 183f / 255f);
                ps2.startColor = new Color(1f, 237f / 255f, 199f / 255f, 1f);
                ps3.startColor = new Color(248f / 255f, 1f, 201f / 255f, 109f / 255f);
                mr.material.SetColor("_TintColor", new Color(1f, 211f / 255f, 184f / 255f, 1f));
                mr.material.SetFloat("_Intensity", 1f);
                break;
            case OccResCamp.Friend: //友方
                ps.startColor = new Color(124f / 255f, 195f / 255f, 195f / 255f, 130f / 255f);
                ps2.startColor = new Color(124f / 255f, 184f / 255f, 199f / 255f, 1f);
                ps3.startColor = new Color(77f / 255f, 167f / 255f, 1f, 109f / 255f);
                mr.material.SetColor("_TintColor", new Color(98f / 255f, 157f / 255f, 1f, 1f));
                mr.material.SetFloat("_Intensity", 1.5f);
                break;
            case OccResCamp.Enemy: //敌方
                ps.startColor = new Color(1f, 24f / 255f, 24f / 255f, 183f / 255f);
                ps2.startColor = new Color(1f, 101f / 255f, 101f / 255f, 1f);
                ps3.startColor = new Color(1f, 0f, 0f, 109f / 255f);
                mr.material.SetColor("_TintColor", new Color(1f, 0f, 0f, 1f));
                mr.material.SetFloat("_Intensity", 1.5f);
                break;
        }
    }

    /// <summary>
    /// Same pattern for the progress effect, whose prefab must contain "fire" and "fire/smoke";
    /// unlisted camps also leave the colors unchanged.
    /// </summary>
    public void SetProgressEffectColor(Transform tr, OccResCamp Camp)
    {
        ParticleSystem ps = tr.FindChild("fire").GetComponent<ParticleSystem>();
        ParticleSystem ps2 = tr.FindChild("fire/smoke").GetComponent<ParticleSystem>();
        switch (Camp)
        {
            case OccResCamp.Neutral: //中立
                ps.startColor = new Color(252f / 255f, 221f / 255f, 184f / 255f, 168f / 255f);
                ps2.startColor = new Color(1f, 170f / 255f, 56f / 255f, 122f / 255f);
                break;
            case OccResCamp.Friend: //友方
                ps.startColor = new Color(60f / 255f, 134f / 255f, 1f, 1f);
                ps2.startColor = new Color(73f / 255f, 58f / 255f, 1f, 2.0901639f);
                break;
            case OccResCamp.Enemy: //敌方
                ps.startColor = new Color(1f, 26f / 255f, 0f, 1f);
                ps2.startColor = new Color(1f, 0f, 0f, 122f / 255f);
                break;
        }
    }
}
