/*
 * Fades a building and its child meshes in or out by switching their materials to a transparent
 * shader and animating alpha in a coroutine. OnEnable records each material's shader first, so the
 * appear coroutine can put them back once alpha reaches its target. FadeToAppear and
 * FadeToDisappear each cancel any running fade before starting their own. They set the Disappear
 * flag as soon as they are called, not when the fade ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
//---------------------------------
///
/// 遮挡透视控制
///
//---------------------------------
/// </summary>
public class MiracleShelterFade : MonoBehaviour {

	/// <summary>
	/// 初始的Shader名称
	/// </summary>
	 string[] shelterShaderNames = new string[8];

	/// <summary>
	/// 子物体材质的初始Shader
	/// </summary>
	 Dictionary<Material, Shader> childShaders = new Dictionary<Material, Shader>();

	/// <summary>
	/// 标识消失的Flag
	/// </summary>
    [HideInInspector]
	public bool disappear = false;  
	/// <summary>
	/// Disappear主公开方法
	/// </summary>
	public bool Disappear {
		get {
			return disappear;
		}
		set {
			if(disappear != value)
				disappear=value;
		}
	}
 

	void OnEnable()
	{
		// Requires a Renderer on this object; material slot i is stored at index i of the
		// eight-entry name array.
		for(int i=0; i<this.gameObject.renderer.materials.Length; i++)
		{
			if(gameObject.renderer.materials[i]!=null)
			{
				shelterShaderNames[i]= this.gameObject.renderer.materials[i].shader.name;
			}
		}
		MeshRenderer[] childRenders = this.gameObject.GetComponentsInChildren<MeshRenderer>();
		for(int i=0; i<childRenders.Length; i++)
		{
			Material[] mats = childRenders[i].materials;
			for(int j=0; j<mats.Length; j++)
			{
				// Keys are the material instances returned by materials; an entry already present
				// is not overwritten, so a re-enable after the shader was switched keeps the first
				// recorded shader.
				if(mats[j]!=null && !childShaders.ContainsKey(mats[j]))
					childShaders[mats[j]] = mats[j].shader;
			}
		}
	}
	
 
	/// <summary>
	/// 开始逐渐出现的邂逅的具体方法
	/// </summary>
	/// <param name="waitTime">等待时间</param>
	/// <param name="totalTime">渐渐出现时间</param>
	/// <param name="endAlpha">值越小越透明</param>
	public void FadeToAppear(float waitTime, float totalTime, float endAlpha = 1)
	{
		
		//关闭特殊效果
		StopAllCoroutines();
		//所有的Mesh切换为透明Shader
        MeshRenderer[] renders = (this.gameObject.GetComponentsInChildren<MeshRenderer>());
        // GetComponentsInChildren includes this object's own MeshRenderer, so its materials switch
        // too; Transparent/Diffuse blends by alpha, which the coroutine then animates.
        for (int i = 0; i < renders.Length; i++)
        {
            if (renders[i] == null)
                continue;
            for (int j = 0; j < renders[i].materials.Length; j++)
            {
                Material skinnedmat = renders[i].materials[j];
                if (skinnedmat != null)
                {
                    skinnedmat.shader = Shader.Find("Transparent/Diffuse");
                }
            }
        }
		 
		StartCoroutine(CorouFadeToAppear(waitTime, totalTime, endAlpha));
		// Set immediately, before the wait and the fade complete.
		this.Disappear = false;
	}
 

	/// <summary>
	/// 开始逐渐消失建筑棚顶的出现的具体方法
	/// </summary>
	public void FadeToDisappear(float waitTime, float totalTime, float endAlpha = 0)
	{
		//关闭特殊效果
		StopAllCoroutines();
		//所有的Mesh切换为透明Shader
        MeshRenderer[] renders = (this.gameObject.GetComponentsInChildren<MeshRenderer>());
        for (int i = 0; i < renders.Length; i++)
        {
            if (renders[i] == null)
                continue;
            for (int j = 0; j < renders[i].materials.Length; j++)
            {
                Material skinnedmat = renders[i].materials[j];
                if (skinnedmat != null)
                {
                    skinnedmat.shader = Shader.Find("Transparent/Diffuse");
                }
            }
        }
		 
		StartCoroutine(CorouFadeToDispear(waitTime, totalTime, endAlpha));
		// Shaders switched above stay transparent after this fade; only the appear coroutine
		// restores them.
		this.Disappear = true;
	}
	
 
	
 
	/// <summary>
	///  //渐渐消失的方法
	/// </summary>
	/// <returns>The fade to dispear.</returns>
	/// <param name="waitTime">Wait time.</param>
	/// <param name="totalTime">Total time.</param>
	/// <param name="endAlpha">End alpha.</param>
	IEnumerator CorouFadeToDispear(float waitTime, float totalTime, float endAlpha = 0)
	{ 
		yield return new WaitForSeconds(waitTime);
		
		SkinnedMeshRenderer[] skinnedMeshes   = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		MeshRenderer[] renders = (this.gameObject.GetComponentsInChildren<MeshRenderer>());
		// Example: totalTime 2 and endAlpha 0 give alpha 0.75 after 0.5 s; the last frame can push
		// fRatio past 1, which Mathf.Lerp clamps, and a totalTime of 0 skips the loop.
		float fTimer = 0;
 	 
		float fRatio;
		while( fTimer < totalTime )
		{
			fTimer += Time.deltaTime;
			fRatio = fTimer / totalTime;
			 
			
			for(int i=0; i<skinnedMeshes.Length; i++)
			{
				if(skinnedMeshes[i] == null )
					continue;
				
				for(int j=0;  j<  skinnedMeshes[i].materials.Length; j++)
				{
					Material skinnedmat = skinnedMeshes[i].materials[j];
					if(skinnedmat != null)
					{
						Color color = skinnedmat.color;
						color.a = Mathf.Lerp(1,endAlpha,fRatio);
						skinnedmat.color = color;
					}
				}
				 
				
			}
			for(int q=0; q<renders.Length;q++)
			{
				if(renders[q] == null)
					continue;
				for(int w= 0; w< renders[q].materials.Length; w++)
				{
					// Materials with _Color use the color property, those with only _TintColor
					// take the branch below, and materials with neither are left alone.
					if(renders[q].materials[w].HasProperty("_Color"))
					{
						 
						Color color = renders[q].materials[w].color;
						color.a = Mathf.Lerp(1,endAlpha,fRatio);
						renders[q].materials[w].color = color;
						
					}  else if(renders[q].materials[w].HasProperty("_TintColor")) {
						
						Color color = renders[q].materials[w].GetColor("_TintColor");
						// Tint alpha only ever drops: the lower of the current value and the
						// lerped target is kept, so an already fainter tint is not raised.
						color.a =( color.a <Mathf.Lerp(1,endAlpha,fRatio)) ? color.a :  (Mathf.Lerp(1,endAlpha,fRatio));
						renders[q].materials[w].SetColor("_TintColor", color);
					}
				}
				
			}
			
			yield return null;
		}
	 
	}
	
	/// <summary>
	/// 渐渐出现的协程方法 
	/// </summary>
	/// <returns>The fade to appear.</returns>
	/// <param name="waitTime">Wait time.</param>
	/// <param name="totalTime">Total time.</param>
	/// <param name="endAlpha">End alpha.</param>
	IEnumerator CorouFadeToAppear(float waitTime, float totalTime, float endAlpha = 0)
	{
		// The shader switch has already happened, so meshes sit on the transparent shader at their
		// current alpha during this wait.
		yield return new WaitForSeconds(waitTime);
		
		SkinnedMeshRenderer[] skinnedMeshes   = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        MeshRenderer[] renders = (this.gameObject.GetComponentsInChildren<MeshRenderer>());
		float fTimer = 0;
 	 
		float fRatio;
while( fTimer < totalTime )
		{
			fTimer += Time.deltaTime;
			fRatio = fTimer / totalTime;
			 
			
			for(int i=0; i<skinnedMeshes.Length; i++)
			{
				if(skinnedMeshes[i] == null )
					continue;
				
				for(int j=0;  j<  skinnedMeshes[i].materials.Length; j++)
				{
					Material skinnedmat = skinnedMeshes[i].materials[j];
					if(skinnedmat != null)
					{
						Color color = skinnedmat.color;
						// Alpha rises from 0 to endAlpha; with the default endAlpha of 1 from
						// FadeToAppear, meshes end fully opaque.
						color.a = Mathf.Lerp(0,endAlpha,fRatio);
						skinnedmat.color = color;
					}
				}
				 
				
			}
		 
			for(int q=0; q<renders.Length;q++)
			{
				if(renders[q] == null)
					continue;
				for(int w= 0; w< renders[q].materials.Length; w++)
				{
					if(renders[q].materials[w].HasProperty("_Color"))
					{
						 
						Color color = renders[q].materials[w].color;
						color.a = Mathf.Lerp(0,endAlpha,fRatio);
						renders[q].materials[w].color = color;
						
					}  else if(renders[q].materials[w].HasProperty("_TintColor")) {
						
						Color color = renders[q].materials[w].GetColor("_TintColor");
						color.a = Mathf.Lerp(0,endAlpha,fRatio);
						renders[q].materials[w].SetColor("_TintColor", color);
					}
				}
				
			}
			
			yield return null;
		}
		
		//最后还原回去
		for(int q=0; q<renders.Length; q++)
		{
			if(renders[q] == null)
				continue;
			// Runs only after the loop finishes, so a fade cancelled by StopAllCoroutines leaves
			// shaders transparent.
			Material[] mats = renders[q].materials;
			for(int w=0; w<mats.Length; w++)
			{
				Shader original;
				// Materials not recorded in OnEnable keep the transparent shader.
				if(mats[w]!=null && childShaders.TryGetValue(mats[w], out original))
					mats[w].shader = original;
			}
		}
		for(int i=0; i<this.gameObject.renderer.materials.Length; i++)
		{
			if(gameObject.renderer.materials[i]!=null)
			{
				// This object's own materials are looked up by the names saved in OnEnable; alpha
				// stays at its final value.
				gameObject.renderer.materials[i].shader = Shader.Find(shelterShaderNames[i]);
			}
		}
	}
}
