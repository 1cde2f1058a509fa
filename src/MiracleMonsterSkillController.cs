/*
 * Drives a monster's combat visuals: it maps skill IDs onto the animator's attack slots, spawns
 * fading afterimage copies of the skinned meshes at timed intervals, draws a timed ground warning
 * shape under a child named "bossWarning", and runs the delayed death sequence of animation flag,
 * particles, dissolve and sound. Awake gathers the sibling controllers before OnEnable calls
 * ResetMaterial, which needs buffController. GenertateShadow writes the skialith timing fields
 * that the repeating Generate and each BakeMesh coroutine read. lastskill keeps a skill already
 * producing afterimages from starting them again or from showing another warning. The mesh field
 * holds the current warning mesh and is destroyed before a replacement is built and in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Logic;

using MiracleEnumType;


public class MiracleMonsterSkillController : MonoBehaviour
{
	/// <summary>
	/// Each controller reference is looked up in Awake only while it is still null, so a value set
	/// in the inspector (particleController is public) is kept.
	/// </summary>
	private MiracleMonsterAnimatorController animatorController;
	private MiracleMonsterSyncPosition synPosition;
    public MiracleMonsterParticleController particleController;
	private MiracleBuffController buffController;
	private MiracleHudInfo hundInfo;
	
	private Vector2 startPos;
	
	private Vector2 endPos;

	public UnityEngine.Object prefab;
	private SkinnedMeshRenderer[] skinMeshRenders;
    private MeshRenderer[] meshRenders;

	private AudioInfo deathAudio;

	/// <summary>
	/// Set to true by every StartPos assignment, and nothing in this class clears it.
	/// </summary>
	public bool setPos = false;
	
	#region skialith 残影
    //测试残影
	private Mesh mesh;
	public Material skialithMat;
	#region 角色残影
	/// <summary>
	/// Afterimage lifetime, spawn interval and starting alpha, in seconds and 0..1, written by
	/// GenertateShadow and read when each Generate call starts a BakeMesh.
	/// </summary>
	private float skialithTotalTime;
	private float skialithInterval;
	private float skialithStartAlpha = 0;
	#endregion
	
	#endregion
	
	//收集技能信息
	private SkillInfo lastskill;
	
	#region 圆形扇形矩形 预警
    /// <summary>
    /// Warning material loaded once through the resource manager and then reused by every later
    /// warning of this monster.
    /// </summary>
    private Material rectMat;
	public Vector2 StartPos { 
		get{ return startPos; } 
		set{ 
			setPos = true;
			startPos = value;
		}
	}
	public Vector2 EndPos { 
		get{ return endPos; } 
		set{ endPos = value; }
	}
	
	//时间缩放系数
	private float timescale = 10000f;
	
	//图元位置
	private Vector3[] circlePositions = new Vector3[35];
	private Vector3[] rectPositions = new Vector3[4];
	private Vector3[] sectorPositions = new Vector3[7];
	#endregion
	void Awake()
	{
		if(null == animatorController)
		{
			animatorController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(this.gameObject);
        }
		if(null == synPosition)
		{
			synPosition = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterSyncPosition>(this.gameObject);
		}
		if(null == particleController)
		{
            particleController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterParticleController>(this.gameObject);
        }
		if(null == buffController)
		{
			buffController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBuffController>(this.gameObject);
		}
		if(null == hundInfo)
		{
			hundInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(this.gameObject);
		}
	}
	
	void OnEnable()
	{
		ResetMaterial();
	}

	/// <summary>
	/// Stops this component's coroutines (afterimage fades, pending warnings, dissolve waits) and
	/// refreshes the renderer caches before undoing the dissolve and glow.
	/// </summary>
	public void ResetMaterial () 
	{	
		//缓存所有的renderer
		StopAllCoroutines();

       skinMeshRenders = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
       meshRenders = this.gameObject.GetComponentsInChildren<MeshRenderer>();
		

		MiracleMaterialController.CancelSetDissloveMaterial(skinMeshRenders);
		

		//glow
		buffController.ReplaceMaterial(Color.white, false);
	}
	
    
    /// <summary>
    /// Does nothing for an unknown skillID, and the animation step and the afterimage step are
    /// decided independently.
    /// </summary>
    public void Attack(int skillID)
    {
	    var info = InfoMgr<SkillInfo>.Instance.GetInfo(skillID);
	    
	    if (info != null)
	    {
		    //如果有技能动画,播放技能动画
		    if(((int)info.animStateType>=(int)AnimatorStateType.AnimatorStateType_attack1)
               && ((int)info.animStateType<=(int)AnimatorStateType.AnimatorStateType_attack8) && info.triggerType != SkillTriggerType.SkillTriggerType_Skill 
               && !animatorController.IsInHardOn())
		    {
                // Converts the attack state into a 1-based slot, e.g. attack1 gives 1 and attack3
                // gives 3 when the attack states are consecutive.
                animatorController.Skill = ((int)info.animStateType - (int)AnimatorStateType.AnimatorStateType_attack1) + 1;
		    }
		    
		    //生成残影
            if(info != lastskill)
            {
                // Reached only when info differs from lastskill, so repeating the skill while its
                // afterimages are still being generated neither restarts them nor shows another
                // warning.
                GenertateShadow(info);

		        //显示预警
		        if(info.bossShowWarn == 1)
		        {
                    // The warning object is named "bossWarning" in UpdatePolygon, so while one is
                    // attached no second warning is started.
                    if (this.transform.Find("bossWarning") == null)
                    {
                        StartCoroutine(UpdatePolygon(this.transform, info));                   
                    }                
                }
            }
	    }
    }

    //战宠技能
    public void PetAttack(int skillId)
    {
        // Pet skills map to the same 1..8 slots but skip the trigger-type and IsInHardOn checks
        // used in Attack.
        PetSkillInfo info = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillId);
        if (null != info && ((int)info.AnimStateType >= (int)AnimatorStateType.AnimatorStateType_attack1)
               && ((int)info.AnimStateType <= (int)AnimatorStateType.AnimatorStateType_attack8))
        {
            animatorController.Skill = ((int)info.AnimStateType - (int)AnimatorStateType.AnimatorStateType_attack1) + 1;
        }
    }

    /// <summary>
    /// Everything runs after delay via the animator's WaitAndDo, and the body after hiding the head
    /// runs only while neither death flag is set, so a second Die call does not replay the effects.
    /// </summary>
    public void Die(float delay, int monsterId)
	{
	    animatorController.WaitAndDo(delay, ()=> {

            animatorController.SetHeadMeshActive(false);

            if (!animatorController.DeathDown && !animatorController.DeathStand)
            {
                // Picks the lying or standing death state from the pose the monster is in when the
                // delay ends.
                if (animatorController.IsDown())
                {
                    animatorController.DeathDown = true;
                }
                else
                {
                    animatorController.DeathStand = true;
                }
                synPosition.ResetPosition(this.transform.position);

                //爆炸效果
                particleController.PlayDeadEffect(monsterId);

                DeadEffect(monsterId, delay);               

                // The death sound is looked up once from the monster's config and cached until
                // OnDisable clears it.
                if (null == deathAudio)
                {
                    MonsterInfo monsterinfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterId);
                    deathAudio = InfoMgr<AudioInfo>.Instance.GetInfo(monsterinfo.deathAudioId);
                }

                MiracleAudioManager.Instance.PlayAudio(deathAudio, 0);
            }
            return;
        });
       
	}
	
	/// <summary>
	/// Reads the fade timings from config entry 1, in milliseconds. With no config both stay 0, so
	/// a fading monster starts dissolving immediately.
	/// </summary>
	public void DeadEffect(int monsterId, float delay)
    {
        float disappearTime = 0;
        float deadDisappearDelay = 0f;
        MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterId);
        ConfigData config = InfoMgr<ConfigData>.Instance.GetInfo(1);
        if (null != config)
        {
            // Milliseconds to seconds, e.g. 1500 becomes 1.5.
            deadDisappearDelay = config.deadDisappearDelay * 0.001f;
            disappearTime = config.disappearTime * 0.001f;
        }

        //default 消失使用了mesh 消溶
        if (info != null && info.isDeadFade != 0)
        {
            // Only monsters whose isDeadFade is nonzero dissolve, and the dissolve waits
            // deadDisappearDelay and lasts disappearTime.
            FadeToDisappear(transform.gameObject, deadDisappearDelay, disappearTime);
        }
    }
	
	//下沉淡出
	IEnumerator DisapearMove(float deadSinkDelay, float deadSinkSpeed)
	{
		yield return new WaitForSeconds(deadSinkDelay);
		if(null == hundInfo)
		{
			hundInfo = this.transform.GetComponent<MiracleHudInfo>();
		}
		
		if(null != hundInfo)
		{
			hundInfo.m_IsUpdate = false;
		}
		
		var c = this.transform.GetComponent<CapsuleCollider>();
		if(c != null)
		{
			var nav = this.transform.GetComponent<NavMeshAgent>();
			if(nav != null)
			{
				nav.enabled =false;
			}
			
			var height = c.radius*2; 
			var time = height / deadSinkSpeed;
			var pos = transform.position - Vector3.up * height;
			
			iTween.MoveTo(this.transform.gameObject, iTween.Hash("position", pos, "time", time, "space", Space.Self, "easetype", iTween.EaseType.linear));
		}
	}

	public void FadeToDisappear(GameObject go, float waitTime, float totalTime, float endAlpha = 0)
	{
		if(null != animatorController)
		{
			// Stops the animator controller's coroutines before the dissolve is scheduled.
			animatorController.StopAllCoroutines();
		}
		StartCoroutine(CorouFadeToDispear(go, waitTime, totalTime, endAlpha ));
	}
	
	IEnumerator CorouFadeToDispear(GameObject go, float waitTime, float totalTime, float endAlpha = 0)
	{
		yield return new WaitForSeconds(waitTime);
        // The renderers are collected after the wait, so children added or removed during it are
        // taken into account.
        SkinnedMeshRenderer[] skinMeshRenders = go.GetComponentsInChildren<SkinnedMeshRenderer>();
        MiracleMaterialController.SetDissloveMaterial(skinMeshRenders, totalTime, null);
	}
	
	#region 生成残影间隔
	/// <summary>
	/// A skialithId of 0 or a missing SkialithInfo means the skill has no afterimages and lastskill
	/// is left unchanged.
	/// </summary>
	public void GenertateShadow(SkillInfo skill)
	{
		int id = skill.skialithId;
		if(id == 0) return;
		
		SkialithInfo info = InfoMgr<SkialithInfo>.Instance.GetInfo(id);
        if (info == null) return;

        // Config times are in milliseconds. A start time of 0 or less becomes 0.01 s, e.g.
        // startTime 0, generateInterval 100 and endTime 500 spawn copies at about 0.01, 0.11, 0.21
        // s and so on until 0.5 s.
        float startTime = info.startTime > 0 ? info.startTime * 0.001f : 0.01f;//开始时间
		float endTime = info.endTime * 0.001f;//结束时间
		skialithTotalTime = info.lifeTime * 0.001f;//残影存活时间
		skialithInterval = info.generateInterval * 0.001f;//生成间隔
		// Alpha is configured on a 0..255 scale, e.g. 128 gives about 0.5.
		skialithStartAlpha = info.alpha / 255f;//刚开始残影的Alpha值
	
		lastskill = skill;
		// Generate and StopGenerateShadow are called by name, so renaming either method silently
		// stops this.
		InvokeRepeating("Generate", startTime /*in seconds*/, skialithInterval /*in seconds*/);
		Invoke("StopGenerateShadow", endTime);
	}
	
	/// <summary>
	/// Ends the repeating spawns and clears lastskill so the same skill can start afterimages
	/// again.
	/// </summary>
	public void StopGenerateShadow()
	{
		CancelInvoke("Generate");
		lastskill = null;
	}
	
	//自定义函数
	protected void Generate()
	{
		// Each copy gets its own coroutine, so several copies can be fading at the same time.
		StartCoroutine(BakeMesh(skialithTotalTime));		
	}
	
	//生成残影
	protected IEnumerator BakeMesh(float totalTime)
	{
		// Counts down from the lifetime captured when this copy was spawned, not from later field
		// values.
		float cumulativetime = totalTime;

        //获取角色的所有skinmesh
        SkinnedMeshRenderer[] r = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        Mesh[] meshArray = new Mesh[r.Length];
        GameObject[] gos = new GameObject[r.Length];
        MeshRenderer[] mrs = new MeshRenderer[r.Length];
        for (int i = 0; i < r.Length; i++)
        {
            if(r[i] == null)
            {
                continue;
            }

            //烘焙出来
            meshArray[i] = new Mesh();
            meshArray[i].name = "bakemesh" + r[i].name;
            // BakeMesh snapshots the renderer's current animated pose into a static mesh, which
            // freezes the copy in that pose.
            r[i].BakeMesh(meshArray[i]);

            //定义一个新的对象
            gos[i] = new GameObject(meshArray[i].name);
            //命名
            gos[i].name = meshArray[i].name;

            //同步位置旋转
            gos[i].transform.position = r[i].gameObject.transform.position;
            gos[i].transform.rotation = r[i].gameObject.transform.rotation;

            //实现烘焙后的网格
            MeshFilter mf = gos[i].AddComponent<MeshFilter>();
            mf.mesh = meshArray[i];

            //实现烘焙后的网格外观-magenta 
            mrs[i] = gos[i].AddComponent<MeshRenderer>();
            //必须为每个meshrender实例一个独立的材质
            Material[] mats = new Material[r[i].materials.Length];
            for(int j = 0; j < mats.Length; j++)
            {
                // One new copy of skialithMat per material slot of the source, so fading one
                // afterimage leaves the others unchanged.
                mats[j] = new Material(this.skialithMat);
            }
            mrs[i].sharedMaterials = mats;
        }
		while (cumulativetime > 0f)
		{
			//update cumulativetime
			cumulativetime -= Time.deltaTime;
			
            for(int i = 0; i < mrs.Length; i++)
            {
                if (mrs[i] == null)
                {
                    continue;
                }

                Color col = mrs[i].sharedMaterial.color;
                // Alpha falls linearly to 0, e.g. lifetime 0.5 s and start alpha 0.5 give about
                // 0.25 after 0.25 s. With a lifetime of 0 or less the loop is skipped and the copy
                // is removed at once.
                col.a = (cumulativetime / totalTime) * skialithStartAlpha;
                mrs[i].sharedMaterial.color = col;
            }
			
			yield return null;
		}

		// The baked meshes and objects are destroyed here. Every shared material of each
		// object is destroyed.
		for (int i = 0; i < r.Length; i++)
        {			
			//销毁材质
            if (gos[i] && gos[i].renderer != null)
            {
                foreach (Material m in gos[i].renderer.sharedMaterials)
                {
                    UnityEngine.Object.Destroy(m);
                }
            }			
			//销毁mesh
			UnityEngine.Object.Destroy(meshArray[i]);
			//销毁go
			UnityEngine.Object.Destroy(gos[i]);
		}		
	}
	#endregion
	
	#region 技能范围预警显示
	private IEnumerator UpdatePolygon(Transform trans, SkillInfo skill)
	{
		// bossWarnStart is in milliseconds, and the delay comes before the child object exists.
		yield return new WaitForSeconds(skill.bossWarnStart / 1000f);
		
		//创建新的Polygon
		GameObject poly = new GameObject();
		poly.name = "bossWarning";
		
		//设置父子物体
		poly.transform.parent = trans;
		poly.transform.localPosition = Vector3.zero;
		poly.transform.localEulerAngles = Vector3.zero;
		poly.transform.localScale = Vector3.one;
        // Offsets along the monster's facing by bossWarnOffset/10000, e.g. 15000 moves it 1.5
        // units forward, and lifts it 0.05 above the ground.
        poly.transform.position += trans.forward * skill.bossWarnOffset / timescale + new Vector3(0f, 0.05f, 0f);
		
		//绘制一个网格
		if(mesh != null)
		{
			// Frees the previous warning mesh before this warning replaces it.
			DestroyImmediate(mesh);
			mesh = null;
		}

		mesh = new Mesh();
		
		MeshFilter mf = poly.AddComponent<MeshFilter>();
		MeshRenderer mr = poly.AddComponent<MeshRenderer>();



        //获取材质

        if(this.rectMat == null)
        {
            // The loads finish through callbacks, so when the materials are not cached yet the
            // shape may be built after this coroutine has ended.
            MiracleResourceManager.Instance.LoadAssetBundle("rectMat", MiracleEnumType.TargetType.TargetType_Material, typeof(Material), (UnityEngine.Object asset) =>
            {
                this.rectMat = (Material)asset;                

                //加描边
                if (this.rectMat_outline == null)
                {
                    MiracleResourceManager.Instance.LoadAssetBundle("rectMat _ouetline", MiracleEnumType.TargetType.TargetType_Material, typeof(Material), (UnityEngine.Object asset1) =>
                    {
                        this.rectMat_outline = (Material)asset1;

                        //创建对应的mesh
                        action(skill, mr, mf, poly);
                    });
                }
                else
                {
                    //创建对应的mesh
                    action(skill, mr, mf, poly);
                }

            });
        }
        else
        {
            //创建对应的mesh
            action(skill, mr, mf, poly);
        }
	}

    //材质
    private Material rectMat_outline;

    /// <summary>
    /// Builds the shape for bossWarnType and pairs the fill material with the outline material. For
    /// any other type the filter gets the empty mesh created in UpdatePolygon.
    /// </summary>
    private void action(SkillInfo skill, MeshRenderer mr, MeshFilter mf, GameObject poly)
    {
        switch (skill.bossWarnType)
        {
            case SkillAttackRangeType.SkillAttackRangeType_Circle://circle
                // Config sizes are divided by timescale (10000), e.g. 30000 gives a radius of 3.
                float raduis = skill.bossWarnParam1 / timescale;
                mesh = CreateCircleMesh(raduis);

                //加描边
                List<Material> cmats = new List<Material>();
                cmats.Add(rectMat);
                cmats.Add(rectMat_outline);
                mr.materials = cmats.ToArray();



                //渲染后设置shader中的圆形扇形长方形 颜料-红色
                rectMat.SetFloat("_startTime", Time.timeSinceLevelLoad);
                // Passes the current time since level load and the warning duration in seconds to
                // the fill material.
                rectMat.SetFloat("_totalTime", skill.bossWarnTime / 1000f);




                break;
            case SkillAttackRangeType.SkillAttackRangeType_Rectangle://rect
                float length = skill.bossWarnParam1 / timescale;
                float width = skill.bossWarnParam2 / timescale;
                mesh = CreateRectMesh(length, width);

                //加描边
                List<Material> mats = new List<Material>();
                mats.Add(rectMat);
                mats.Add(rectMat_outline);
                mr.materials = mats.ToArray();



                //渲染后设置shader中的圆形扇形长方形
                mr.materials[0].SetFloat("_startTime", Time.timeSinceLevelLoad);
                // Here the values go to the renderer's first material copy, whereas the circle
                // case writes them to the rectMat asset itself.
                mr.materials[0].SetFloat("_totalTime", skill.bossWarnTime / 1000f);

                break;
            case SkillAttackRangeType.SkillAttackRangeType_Sector://扇形
                float sectorRaduis = skill.bossWarnParam1 / timescale;
                // Degrees to radians, e.g. 90 becomes about 1.571 (π/2).
                float sectorAngle = skill.bossWarnParam2 * Mathf.PI * 2 / 360;
                mesh = CreateSectorMesh(sectorRaduis, sectorAngle);

                //加描边
                List<Material> mats1 = new List<Material>();
                mats1.Add(rectMat);
                mats1.Add(rectMat_outline);
                mr.materials = mats1.ToArray();


                //渲染后设置shader中的圆形扇形长方形
                mr.materials[0].SetFloat("_startTime", Time.timeSinceLevelLoad);
                mr.materials[0].SetFloat("_totalTime", skill.bossWarnTime / 1000f);




                break;
        }
        mf.mesh = mesh;
        // The warning object, its mesh filter and renderer are removed after bossWarnTime
        // milliseconds.
        UnityEngine.Object.Destroy(poly, skill.bossWarnTime / 1000f);
    }

	private Mesh CreateRectMesh(float length, float width)
	{
		if(mesh != null)
		{
			DestroyImmediate(mesh);
			mesh = null;
		}

		mesh = new Mesh();
		
		// The quad starts at the origin and extends length forward, spanning width centred on the
		// local x axis.
		rectPositions[0] = Vector3.right * (width /2);
		rectPositions[1] = Vector3.forward * length + Vector3.right * (width / 2);
		rectPositions[2] = Vector3.forward * length - Vector3.right * (width / 2);
		rectPositions[3] = -Vector3.right * (width /2);
		//===============================================由mesh的点连线构建三角形======================================================
		Vector2[] uvs = new Vector2[rectPositions.Length];
		// v runs along the length, and u runs across the width from the +x edge to the −x edge.
		uvs[0] = new Vector2(0f, 0f);
		uvs[1] = new Vector2(0f, 1f);
		uvs[2] = new Vector2(1f, 1f);
		uvs[3] = new Vector2(1f, 0f);
		// Two triangles, 0-2-1 and 0-3-2, share the diagonal from vertex 0 to vertex 2.
		int[] triangles = new int[2 * 3];
		triangles[0] = 0;
		triangles[1] = 2;
		triangles[2] = 1;
		triangles[3] = 0;
		triangles[4] = 3;
		triangles[5] = 2;
		
		mesh.vertices = rectPositions;
		mesh.uv = uvs;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		mesh.Optimize();
		mesh.name = "MyMeshSkill";
		
		return mesh;
	}

	private Mesh CreateCircleMesh(float radius)
	{
		if(mesh != null)
		{
			DestroyImmediate(mesh);
			mesh = null;
		}
		mesh = new Mesh();
		
		float angle = Mathf.PI;
		//===========================================定义圆形的顶点=======================================
		circlePositions[0] = Vector3.zero;
		for(int i = 1; i < 33; i++)
		{
			// Simplifies to (i−5)·π/16, e.g. i=1 gives −π/4, i=5 gives 0 (straight forward) and
			// i=32 gives 27π/16, so the 32 rim points step π/16 apart.
			float degree = -(angle/2) + (angle/4)*(i-1) - (angle/8)*(i-2) - (angle/16)*(i-3);
			float x = radius * Mathf.Sin(degree);
			float z = radius * Mathf.Cos(degree);
			circlePositions[i] = new Vector3(x, 0, z);
		}
		// Repeats the first rim point to close the ring, and index 34 is a second centre vertex.
		circlePositions[33] = circlePositions[1];
		circlePositions[34] = Vector3.zero;
		//===============================================由mesh的点连线构建三角形======================================================
		Vector2[] uvs = new Vector2[circlePositions.Length];
		for(int i = 1; i < circlePositions.Length-1; i++) uvs[i] = new Vector2(0f, 1f);
		uvs[0] = new Vector2(0f, 0f); 
		uvs[circlePositions.Length - 1] = new Vector2(0f, 0f);
		
		// 35 vertices give 32 triangles: 31 fan triangles (0, i, i+1) for i = 1..31, then a last
		// one using centre 34 with rim points 32 and 33.
		int[] triangles = new int[(circlePositions.Length-3)*3];
		
		int k = 0;
		int temp1 = 1;
		int temp2 = 2;
		for(int i = 0; i < triangles.Length; i+=3)
		{
			if(i != triangles.Length-3)
			{
				triangles[i] = k;
				triangles[i+1] = temp1;
				triangles[i+2] = temp2;
				temp1 ++;
				temp2 ++;
			}else
			{
				triangles[i] = circlePositions.Length - 1;
				triangles[i+1] = temp1;
				triangles[i+2] = temp2;
			}
		}
		
		mesh.vertices = circlePositions;
		mesh.uv = uvs;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		mesh.Optimize();
		mesh.name = "MyMeshSkill";
		

		
		return mesh;
	}

	private Mesh CreateSectorMesh(float radius, float angle)
	{
		// Uses a local mesh, so the mesh field is neither destroyed nor replaced here and only
		// changes through the return value.
		Mesh mesh = new Mesh();
		
		//===========================================定义扇形的顶点=======================================
		sectorPositions[0] = Vector3.zero;
		for(int i = 1; i < sectorPositions.Length-1; i++)
		{
			// Five rim points span the arc in quarter steps, e.g. a 90° sector gives −45°, −22.5°,
			// 0°, 22.5° and 45°.
			float degree = -(angle/2) + (angle/4)*(i-1);
			float x = radius * Mathf.Sin(degree);
			float z = radius * Mathf.Cos(degree);
			sectorPositions[i] = new Vector3(x, 0, z);
		}
		sectorPositions[sectorPositions.Length - 1] = Vector3.zero;
		//===============================================由mesh的点连线构建三角形======================================================
		Vector2[] uvs = new Vector2[sectorPositions.Length];
		for(int i = 1; i < sectorPositions.Length-1; i++) uvs[i] = new Vector2(0.25f*(i-1), 1f);
		uvs[0] = new Vector2(0f, 0f); 
		// Both centre vertices sit at the origin with u of 0 and 1, while the rim points run u
		// from 0 to 1 in steps of 0.25.
		uvs[sectorPositions.Length - 1] = new Vector2(1f, 0f);
		
		// Seven vertices give four triangles: (0,1,2), (0,2,3), (0,3,4) and a last one (6,4,5) on
		// the second centre vertex.
		int[] triangles = new int[(sectorPositions.Length-3)*3];
		
		int k = 0;
		int temp1 = 1;
		int temp2 = 2;
		for(int i = 0; i < triangles.Length; i+=3)
		{
			if(i != triangles.Length-3)
			{
				triangles[i] = k;
				triangles[i+1] = temp1;
				triangles[i+2] = temp2;
				temp1 ++;
				temp2 ++;
			}else
			{
				triangles[i] = sectorPositions.Length - 1;
				triangles[i+1] = temp1;
				triangles[i+2] = temp2;
			}
		}
		
		mesh.vertices = sectorPositions;
		mesh.uv = uvs;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		mesh.Optimize();
		mesh.name = "MyMeshSkill";
		
		return mesh;

	}
	#endregion
    void OnDisable()
    {
		// Clearing the cache makes the next Die look the sound up again from the monsterId passed
		// at that time.
		if(deathAudio != null)
		{
			deathAudio = null;
		}
    }
	void OnDestroy()
	{
		// Frees the warning mesh this component still holds.
		if(mesh != null)//释放内存
		{
			DestroyImmediate(mesh);
			mesh = null;
		}
	}
	
}
