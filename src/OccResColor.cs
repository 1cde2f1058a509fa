/*
 * Recolors a resource-area effect to show which camp holds the area. Awake caches three particle
 * systems and a mesh renderer under fixed child paths, and OnEnable and OnDisable add and remove a
 * handler for camp-update notifications. The handler takes the area id from the parent's name and
 * skips notifications for other ids. It then compares the stored area's owning camp with the local
 * role's camp to choose one of three color sets.
 */
using UnityEngine;

public class OccResColor : MonoBehaviour {

    private ParticleSystem ps_plane1;         //3色附着体 - partic - startColor
    private ParticleSystem ps_plane2;         //2色附着体 - 旋转柱子    - 渐变信号
    private ParticleSystem ps_plane3;         //3色附着体 - 光圈体      - 渐变信号
    private MeshRenderer mr_mesh;      //3色附着体 - mesh - tintColor

    private int monsterId;

    // 资料挂载
    public void OnParseComponent()
    {
        // FindChild returns null for a missing child, so GetComponent here would throw.
        ps_plane1 = transform.FindChild("plane").GetComponent<ParticleSystem>();
        ps_plane2 = transform.FindChild("plane/plane2").GetComponent<ParticleSystem>();
        ps_plane3 = transform.FindChild("plane/plane3").GetComponent<ParticleSystem>();
        mr_mesh = transform.FindChild("plane/CylinderEmitter04").GetComponent<MeshRenderer>();

    }
    //注册
    public void OnEnable()
    {
        OnRegisterEvent();
    }

    //反注册
    public void OnDisable()
    {
        OnUnregisterEvent();
    }

    public void Awake()
    {
        // Awake runs before the first OnEnable, so the components are cached before the handler is
        // registered.
        OnParseComponent();
    }

    // 注册侦听事
    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateResAreaCampNtf>(UpdateResAreaCampNtf);
    }

    // 反注册侦听事
    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateResAreaCampNtf>(UpdateResAreaCampNtf);
    }

    public void UpdateResAreaCampNtf(object o, MiracleCmdPVPInstance_UpdateResAreaCampNtf ntf)
    {
        // A parent named "1023" gives id 1023; a non-numeric name sets the field to 0 and drops
        // the notification.
        if (!int.TryParse(transform.parent.name, out monsterId))
            return;
        if (ntf.monsterId != monsterId)
            return;

        SetOccResCampColor(monsterId);
    }




    //设置颜色
    public void SetOccResCampColor(int monsterId)
    {

        // Colors come from the stored area list, not from the notification, which only selects the
        // area; with no matching record nothing changes.
        Proto.PVPInsResAreaInfo resInfo = Singleton<MiraclePVPInstanceMessage>.Instance.resAreaInfolist.Find(x => x.areaMonsterId == monsterId);
        if (resInfo == null)
            return;

        int camp = Singleton<MiraclePVPInstanceMessage>.Instance.GetRoleCamp(Singleton<MiracleHero>.Instance.onLineRoleID);


        //中立
        if (resInfo.belongCamp <= 0)
        {
            ps_plane1.startColor = new Color32(252, 255, 255, 183);
            ps_plane2.startColor = new Color32(255, 237, 199, 255);
            ps_plane3.startColor = new Color32(248, 255, 201, 109);
            // Reading material gives this renderer its own material copy, so only this object is
            // tinted.
            mr_mesh.material.SetColor("_TintColor", new Color(1f, 0.827451f, 0.7215686f, 1f));
            mr_mesh.material.SetFloat("_Intensity", 1f);
        }
        //自己
        else if (resInfo.belongCamp == camp)
        {
            ps_plane1.startColor = new Color32(124, 195, 195, 130);
            ps_plane2.startColor = new Color32(124, 184, 199, 255);
            ps_plane3.startColor = new Color32(77, 167, 255, 109);
            mr_mesh.material.SetColor("_TintColor", new Color(0.3843137f, 0.6156863f, 1f, 1f));
            mr_mesh.material.SetFloat("_Intensity", 1.5f);
        }
        else
        {
            ps_plane1.startColor = new Color32(255, 24, 24, 183);
            ps_plane2.startColor = new Color32(255, 101, 101, 255);
            ps_plane3.startColor = new Color32(255, 0, 0, 109);
            mr_mesh.material.SetColor("_TintColor", new Color(1f, 0f, 0f, 1f));
            mr_mesh.material.SetFloat("_Intensity", 1.5f);
        }
    }

}
