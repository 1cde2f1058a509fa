/*
 * Drives a character's basic attack, its death presentation and its afterimage trail. Die picks an
 * animator death flag from the current posture. Die01 sinks the body with an iTween move, and
 * Die02 runs a rise-then-sink coroutine. GenertateShadow reads the afterimage config, converting
 * milliseconds to seconds, and loads the material once if needed. It then repeatedly invokes
 * Generate, which starts a BakeMesh coroutine that snapshots the skinned meshes and held weapons
 * under a shared shadowParent and fades them out. StopGenerateShadow ends the repetition and
 * destroys shadowParent with its snapshot objects.
 */
using UnityEngine;
using System.Collections;
using System;
public class MiraclePlayerSkillController : MonoBehaviour
{
    /// <summary>
    /// Once assigned, here or after the first asset load, later trails skip loading and reuse it
    /// for every snapshot.
    /// </summary>
    public Material skialithMat;
    protected MiraclePlayerAnimatorController animatorController;
    protected MiraclePlayerParticleController particleController;
    public MiraclePlayerMoveController moveController;
    protected MiraclePlayerJoystickController joystickController;
    protected MiracleBuffController buffController;
    protected Vector2 startPos;
    protected Vector2 endPos;
    public Vector2 StartPos
    {
        get
        {
           return startPos;
        }
        set
        {
            // Setting StartPos also raises setPos; EndPos has no such flag.
            setPos = true;
            startPos = value;
        }
    }
    public Vector2 EndPos
    {
        get
        {
            return endPos;
        }
        set
        {
            endPos = value;
        }
    }
    //阴影持续总时间
    private float skialithTotalTime;
    //阴影的生成间隔
    private float skialithInterval;
    //阴影的初始透明度
    private float skialithStartAlpha;
    //场景缩放系数
    protected float scale = 10000;
    public int baseAttackSkillId;
    protected bool isAutoNormalAtk = false;
    /// <summary>
    /// 技能是否能释放
    /// </summary>
    public bool isAllowCastSkill = true;
    protected bool isStopMove = false;
    private GameObject shadowParent;
    protected GameObject selectTargetEffect;
    public Action skillCallBack;
    public bool setPos;
    private void Awake()
    {
        animatorController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(gameObject);
        particleController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerParticleController>(gameObject);
        moveController = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerMoveController>(gameObject);
        joystickController = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerJoystickController>(gameObject);
        buffController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBuffController>(gameObject);
    }

    public void Attack(int skillID)
    {
        // The request is dropped silently when the animator does not allow an attack animation.
        if (animatorController.isCanAttackAnim())
        {   
            animatorController.NormalAtk(skillID);
           
        }
    }
    //一般玩家
    public virtual void Die()
    {

        // Chooses the death animation from posture: down-state characters get DeathDown, everyone
        // else DeathStand.
        if (animatorController.IsDown())
        {
            animatorController.DeathDown = true;
        }
        else
        {
            animatorController.DeathStand = true;
        }
    }
    //坐骑
    public virtual void Die01()
    {
        DeadEffect();
    }
    //士兵
    public virtual void Die02()
    {        
        DeadEffect01();
    }
    public void DeadEffect()
    {

        CapsuleCollider cc = transform.GetComponent<CapsuleCollider>();
        if (cc != null)
        {
            // The agent is disabled first so it does not keep placing the transform while the body
            // is moved below the ground.
            NavMeshAgent agent = transform.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = false;
            }
            // Sinks 0.84 units linearly over 0.5 s in world space.
            Vector3 newPosition = transform.position - Vector3.up * 0.84f;
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", newPosition, "time", 0.5f, "space", Space.World, "easetype", iTween.EaseType.linear));
        }
        animatorController.DeathStand = true;
    }
    public void DeadEffect01()
    {
       
        CapsuleCollider cc = transform.GetComponent<CapsuleCollider>();
        if (cc != null)
        {
            NavMeshAgent agent = transform.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = false;
            }
            
            // Rises for 0.4 s, then sinks for the remaining 1.4 s of the 1.8 s total.
            PlayerFallDown(transform.gameObject, 1.8f, 0.4f);
        }
        animatorController.DeathStand = true;
    }
    /// <summary>
    /// 角色下沉 死亡
    /// </summary>
    public void PlayerFallDown(GameObject go,float totalTime,float upTime = 0f)
    {
        StartCoroutine(FallDown(go,totalTime,upTime));
    }

    IEnumerator FallDown(GameObject go,float totalTime,float upTime = 0.4f)
    {
        // Example with totalTime 1.8 and upTime 0.4: the body climbs 0.3 during the first 0.4 s,
        // then drops 1.14 over 1.4 s, ending 0.84 lower, like DeadEffect's drop. With upTime 0 the
        // rise is skipped.
        float curTime = 0;
        while (curTime<totalTime)
        {
            curTime += Time.deltaTime;
            if (curTime < upTime)
            {
                go.transform.position = new Vector3(go.transform.position.x,go.transform.position.y+ Time.deltaTime/upTime*0.3f ,go.transform.position.z );
            } 
            else
            {
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y - Time.deltaTime / (totalTime-upTime) *1.14f, go.transform.position.z);
            }

            yield return null;
        }
    }

    /// <summary>
    /// Restores the character's own colors whenever it is enabled.
    /// </summary>
    private void OnEnable()
    {
        //用物体的本身的颜色	
        buffController.ReplaceMaterial(Color.white, false);
    }
    private void OnDisable()
    {
        // Disabling tears down any trail in progress.
        StopGenerateShadow();
    }

    /// <summary>
    /// 生成阴影
    /// </summary>
    public void GenertateShadow(SkillInfo skill)
    {
        int skialithId = skill.skialithId;
        // An id of 0 returns without touching a running trail.
        if(skialithId == 0)
        {
            return;
        }
        // Cancels the pending stop and clears the current trail first, so an older scheduled stop
        // cannot cut the new trail short. StopGenerateShadow leaves shadowParent null, so a fresh
        // parent is made on every call.
        CancelInvoke("StopGenerateShadow");
        StopGenerateShadow();
        //创建残影对象
        if (shadowParent == null)
        {
            shadowParent = new GameObject();
        }
        shadowParent.name = gameObject.name + "ShadowObject";

        SkialithInfo temp = InfoMgr<SkialithInfo>.Instance.GetInfo(skialithId);
        if(temp == null)
        {
            // A missing config returns here, leaving the new empty parent in place.
            return;
        }
        if (skialithMat == null)
        {
            // Loading is asynchronous, so the first trail starts only after the material arrives.
            // Storing it sends later calls to the else branch.
            MiracleResourceManager.Instance.LoadAssetBundle(temp.material,MiracleEnumType.TargetType.TargetType_skillResourceMaterial, typeof(Material), (UnityEngine.Object asset) =>
            {
                skialithMat = (Material)asset;
                //开始生成残影时间
                float startTime = temp.startTime > 0 ? temp.startTime * 0.001f : 0.01f;
                //结束生成残影时间
                float endTime = temp.endTime * 0.001f;

                skialithTotalTime = temp.lifeTime * 0.001f;
                skialithInterval = temp.generateInterval * 0.001f;
                skialithStartAlpha = temp.alpha / 255f;

                InvokeRepeating("Generate", startTime, skialithInterval);
                Invoke("StopGenerateShadow", endTime);
            });
        }
        else
        {
            //开始生成残影时间
            float startTime = temp.startTime > 0 ? temp.startTime * 0.001f : 0.01f;
            //结束生成残影时间
            float endTime = temp.endTime * 0.001f;

            skialithTotalTime = temp.lifeTime * 0.001f;
            skialithInterval = temp.generateInterval * 0.001f;
            skialithStartAlpha = temp.alpha / 255f;
            InvokeRepeating("Generate", startTime, skialithInterval);
            Invoke("StopGenerateShadow", endTime);
        }

       

    }

    /// <summary>
    /// 停止生成阴影
    /// </summary>
    public void StopGenerateShadow()
    {
        // Stops new snapshots only. BakeMesh coroutines already running continue, and the
        // renderers destroyed here read as null in their loops and are skipped.
        CancelInvoke("Generate");
        CancelInvoke("BakeMesh");
        if (shadowParent != null)
        {

            MeshRenderer[] mrs = shadowParent.GetComponentsInChildren<MeshRenderer>(true);
            for (int i = 0; i < mrs.Length; i++)
            {
                if (mrs[i] != null)
                {
                    for (int j = 0; j < mrs[i].sharedMaterials.Length; j++)
                    {
                        // Destroys the per-renderer material instances that reading materials
                        // creates.
                        Destroy(mrs[i].materials[j]);
                    }
                }
            }

            MeshFilter[] bakemeshs = shadowParent.GetComponentsInChildren<MeshFilter>(true);
            foreach (var item in bakemeshs)
            {
                if (item != null)
                {
                    Mesh m = item.sharedMesh;
                    // Only baked body meshes, named with the bakemesh prefix, are destroyed.
                    // Weapon copies point at the equipped weapons' meshes, which must survive;
                    // those copies go when the parent is destroyed.
                    if (m != null && m.name.Contains("bakemesh"))
                    {
                        DestroyImmediate(m);
                        DestroyImmediate(item.gameObject);
                    }
                }

            }
            Destroy(shadowParent);
            shadowParent = null;
        }
    }
    /// <summary>
    /// 生成残影
    /// </summary>
    protected void Generate()
    {
        // Each tick starts its own coroutine, so several snapshots fade at once with staggered
        // start times.
        StartCoroutine(BakeMesh(skialithTotalTime));
    }

    protected IEnumerator BakeMesh(float totalTime)
    {
        float time = totalTime;
        //player身上是 body和head
        SkinnedMeshRenderer[] partSmrs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();//character render
        Mesh[] partMeshs = new Mesh[partSmrs.Length];
        GameObject[] gos = new GameObject[partSmrs.Length];
        MeshRenderer[] mrs = new MeshRenderer[partSmrs.Length];

        Transform leftWeapon = null;
        if (animatorController.handWeaponLeftPoint != null && animatorController.handWeaponLeftPoint.childCount > 0)//weaponpoint_left
        {
            leftWeapon = animatorController.handWeaponLeftPoint.GetChild(0);
        }

        Transform rightWeapon = null;
        if (animatorController.handWeaponRightPoint != null && animatorController.handWeaponRightPoint.childCount>0)//weaponpoint_right
        {
            rightWeapon = animatorController.handWeaponRightPoint.GetChild(0);
        }

        GameObject leftWeaponGO = null;
        GameObject rightWeaponGO = null;
        if(leftWeapon != null)
        {
            leftWeaponGO = new  GameObject();
            leftWeaponGO.name = "leftWeapon";
            // Requires shadowParent to exist; GenertateShadow creates it before scheduling
            // Generate.
            leftWeaponGO.transform.parent = shadowParent.transform;
            leftWeaponGO.transform.localPosition = Vector3.zero;
            leftWeaponGO.transform.localEulerAngles = Vector3.zero;
            leftWeaponGO.transform.localScale = Vector3.one;
            // The local transform is reset first, then the world pose of the hand point is copied
            // so the copy matches the weapon this frame.
            leftWeaponGO.transform.position = animatorController.handWeaponLeftPoint.position;
            leftWeaponGO.transform.rotation = animatorController.handWeaponLeftPoint.rotation;
            //添加meshfilter
            MeshFilter    mf = leftWeaponGO.AddComponent<MeshFilter>();

            MeshRenderer meshRenderer = leftWeaponGO.AddComponent<MeshRenderer>();
            mf.sharedMesh = leftWeapon.GetComponentInChildren<MeshFilter>().sharedMesh;
            // This renames the mesh shared with the equipped weapon, so it never carries the
            // bakemesh prefix that StopGenerateShadow deletes.
            mf.sharedMesh.name = "leftWeaponMesh";
            //设置渲染材质
            meshRenderer.material = skialithMat;
        }
        if (rightWeapon != null)
        {
            rightWeaponGO = new GameObject();
            rightWeaponGO.name = "rightWeapon";
            rightWeaponGO.transform.parent = shadowParent.transform;
            rightWeaponGO.transform.localPosition = Vector3.zero;
            rightWeaponGO.transform.localEulerAngles = Vector3.zero;
            rightWeaponGO.transform.localScale = Vector3.one;
            rightWeaponGO.transform.position = animatorController.handWeaponRightPoint.position;
            rightWeaponGO.transform.rotation = animatorController.handWeaponRightPoint.rotation;
            //添加meshfilter
            MeshFilter mf = rightWeaponGO.AddComponent<MeshFilter>();

            MeshRenderer meshRenderer = rightWeaponGO.AddComponent<MeshRenderer>();
            mf.sharedMesh = rightWeapon.GetComponentInChildren<MeshFilter>().sharedMesh;
            mf.sharedMesh.name = "rightWeaponMesh";
            //设置渲染材质
            meshRenderer.material = skialithMat;
        }

        for(int j = 0; j < partSmrs.Length; j++)
        {
            if (partSmrs[j] == null)
                continue;
            partMeshs[j] = new Mesh();
            partMeshs[j].name = "bakemesh" + partSmrs[j].name;
            // Freezes the current animated pose into the new mesh.
            partSmrs[j].BakeMesh(partMeshs[j]);
            gos[j] = new GameObject(partMeshs[j].name);
            gos[j].name = partMeshs[j].name;
            gos[j].transform.parent = shadowParent.transform;
            gos[j].transform.position = partSmrs[j].gameObject.transform.position;
            gos[j].transform.rotation = partSmrs[j].gameObject.transform.rotation;
            //添加meshfilter
            MeshFilter mf = gos[j].AddComponent<MeshFilter>();
            mf.mesh = partMeshs[j];
            mrs[j] = gos[j].AddComponent<MeshRenderer>();
            //设置渲染材质
            Material[] mats = new Material[partSmrs[j].materials.Length];
            for (int n = 0; n < mats.Length; n++)
            {
                mats[n] = skialithMat;
            }
            mrs[j].sharedMaterials = mats;
        }
       
        // Alpha falls linearly to 0. Example: with totalTime 0.3 and a start alpha of 0.5, alpha
        // is 0.25 after 0.15 s.
        while (time > 0)
        {
            
            time -= Time.deltaTime;
            for(int j = 0; j < mrs.Length; j++)
            {
                if (mrs[j] == null)
                    continue;

                Color c = mrs[j].sharedMaterial.color;
                c.a = time / totalTime * skialithStartAlpha;
                for (int i = 0; i < mrs[j].sharedMaterials.Length; i++)
                {
                    mrs[j].materials[i].color = c;
                }
            }
           
            yield return null;
        }

        yield return null;

        // Releases the material instances, the baked meshes and the snapshot objects. Weapon
        // copies are destroyed too, but their shared meshes are left alone.
        for (int j = 0; j < mrs.Length; j++)
        {
            if (mrs[j] != null)
            {
                for (int i = 0; i < mrs[j].sharedMaterials.Length; i++)
                {
                    Destroy(mrs[j].materials[i]);
                }
            }

            Destroy(partMeshs[j]);
            Destroy(gos[j]);
            
        }
        if (leftWeaponGO != null)
        {
            Destroy(leftWeaponGO);
        }
        if (rightWeaponGO != null)
        {
            Destroy(rightWeaponGO);
        }
    }
}
