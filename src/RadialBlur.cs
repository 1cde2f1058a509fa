/*
 * Post-processing for the attached camera that either blurs one frame into a UITexture or plays a
 * timed radial blur whose strength fades in, holds and fades out. It starts disabled and is
 * enabled only while one of the two effects is pending, so OnRenderImage and Update do not run
 * when idle. Update computes the current strength, and OnRenderImage reads it and applies the
 * shader passes.
 */
using UnityEngine;
using System.Collections;


/// <summary>
//------------------------------------------
///
/// 径向模糊
///
//------------------------------------------
/// </summary>
[ExecuteInEditMode]
public class RadialBlur : MonoBehaviour 
{
   
	public static RadialBlur Instance;
    public int divisor = 2;

    
    private float blurStrength = 2.2f;
    private float blurWidth = 1.0f;
     
    public Shader rbShader;//径向模糊Shader，编辑器赋值
	public Shader uiBlurShader;//UI模糊Shader，编辑器赋值


    private float curBlurStrength;
	 
    private Material rbMaterial;
	private Material uiBlurMat;
	private RenderTexture buffer;//用于缓冲
	private UITexture outputTex;//输出纹理
	private bool hasRadialBlur=false;//是否有径向模糊
	private bool hasBlurTex=false;//是否有UI模糊纹理
	private RadialInfo radialInfo;//一段特效信息
	
	
	private float curTime;
	 
	private float fadeTime;
	 
	private float totalTime;

    //径向模糊材质
	Material GetMaterial()
    {
        if (rbMaterial == null)
        {
            rbMaterial = new Material(rbShader);
            rbMaterial.hideFlags = HideFlags.HideAndDontSave;
        }
        return rbMaterial;
    }
	
	//UI模糊材质
	Material GetBlurMaterial()
	{
		if(uiBlurMat==null)
		{
			uiBlurMat=new Material(uiBlurShader);
			uiBlurMat.hideFlags=HideFlags.HideAndDontSave;
		}
		return uiBlurMat;
	}

    void Awake()
    {
        Instance = this;

		// These loads replace whatever shaders were assigned in the editor.
		rbShader = MiracleResourceManager.Instance.LoadShader("Custom/RadialBlur");//调用shader

		uiBlurShader = MiracleResourceManager.Instance.LoadShader("Custom/UIBlur");
		this.enabled=false;//默认不开启
		// The persistent half-screen buffer holds the UI blur result and is handed to outputTex,
		// so it lives until OnDestroy.
		buffer=new RenderTexture( Screen.width/2,Screen.height/2,0);//初始化缓冲
    }
	
	// Use this for initialization
    void Start () 
    {
        if (!rbShader)
        {
            Debug.LogError("radial Blur shader missing!", this); 
        }

        if (!uiBlurShader)
        {
            Debug.LogError("UIBlur shader missing!", this);
        }

	}

	// Update is called once per frame
	void Update () 
	{
       
		if(hasRadialBlur)//如果有径向模糊
		{
			curTime += Time.deltaTime;
			if (curTime >= totalTime)
			{
				hasRadialBlur=false;
				// Stays enabled only if a UI blur is still waiting.
				this.enabled=hasBlurTex||hasRadialBlur;
				return;
			}
			
			// Example: fadeTime 0.2 s and totalTime 1.0 s give half strength at 0.1 s, full
			// strength from 0.2 to 0.8 s, and half again at 0.9 s.
			if (curTime < fadeTime)
			{
				curBlurStrength = (curTime / fadeTime) *blurStrength;
			}
			else if (curTime > totalTime - fadeTime)
			{
				curBlurStrength = ((totalTime - curTime) / fadeTime) *blurStrength;
			}
			else
			{
				curBlurStrength =  blurStrength;
			}
		}
		
	}
	
	//获得模糊纹理
	public void GetUIBlurTexture(UITexture tex)
	{ 
		hasBlurTex=true;
		this.enabled=true;
		outputTex=tex;
		
	}

    /// <summary>
    /// 播放径向模糊(带等待时间)
    /// </summary>
    public void PlayRadialBlur(float waitTime, int radialId)
    {
        // Enabled right away, while the RadialInfo settings load only after the wait.
        hasRadialBlur = true;
        this.enabled = true;

        StartCoroutine(WaitAndDoAction(waitTime, radialId));
    }

    private IEnumerator WaitAndDoAction(float waitTime, int radialId)
    {
        yield return new WaitForSeconds(waitTime);
        PlayRadialBlur(radialId);
    }
	
	//播放径向模糊
	public void PlayRadialBlur(int radialId)
	{
        // Below good picture quality this returns before loading settings, leaving enabled and the
        // flags as they were.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality != (int)ePictureQuality.good)
            return;

		this.enabled=true;
		radialInfo = InfoMgr<RadialInfo>.Instance.GetInfo(radialId);
        if (radialInfo == null)
            return; 

        // Table times are in milliseconds, e.g. fadeTime 200 and lastTime 600 give totalTime
        // (400+600)*0.001 = 1.0 s; strength and width are stored scaled by 10000.
        totalTime = (radialInfo.fadeTime * 2 + radialInfo.lastTime) * 0.001f;
		fadeTime = radialInfo.fadeTime * 0.001f;  

		blurStrength = radialInfo.blurStrength * 0.0001f;
		blurWidth = radialInfo.blurWidth * 0.0001f;
		
		curTime = 0.0f;
		hasRadialBlur = true;
	}

    //OnRenderImage是OnPostRender的第二种方式
    private void OnRenderImage(RenderTexture source, RenderTexture dest)
    {

		if(hasBlurTex) //如果当前有模糊纹理
		{
			// The UI blur happens once, on the next rendered frame. That frame returns before the
			// radial blur and passes the image through to dest.
			hasBlurTex=false;//关闭标识
			this.enabled = hasBlurTex || hasRadialBlur;//如果又径向模糊或者是模糊纹理为true,则继续开启
			//调整分辨率，先降低一半
			int BlurWidth=source.width>>1;
			// The temporary is half the source size while buffer is half the screen size from
			// Awake, so the passes go from buffer to the temporary and back.
			int BlurHeight=source.height>>1;
		
		
			//使用UIBlurShader进行blur
			Graphics.Blit(source,buffer,GetBlurMaterial());
			//一半的屏幕大小的缓冲
			RenderTexture buffer2=RenderTexture.GetTemporary(BlurWidth,BlurHeight,0);
			//模糊
			Graphics.Blit(buffer,buffer2,GetBlurMaterial());
			Graphics.Blit(buffer2,buffer,GetBlurMaterial());
			//释放临时缓冲
			RenderTexture.ReleaseTemporary(buffer2);
			//渲染到UITexture的主纹理上
			outputTex.mainTexture=buffer;
			Graphics.Blit(source, dest);
			return; 
			
		}
		 
		if(hasRadialBlur) //如果当前有径向模糊
		{
			// With divisor 2, a 1920x1080 source blurs at 960x540; this temporary shadows the
			// buffer field, so the UI blur texture is untouched.
			int rtW = source.width/divisor;
	        int rtH = source.height/divisor; 
	
	        RenderTexture buffer = RenderTexture.GetTemporary(rtW, rtH, 0);
	        // Pass 0 writes the downsampled blur source, which pass 1 samples as _BlurTex while
	        // compositing into dest.
	        Graphics.Blit(source, buffer, GetMaterial(),0);  
	        GetMaterial().SetTexture("_BlurTex", buffer);
	        GetMaterial().SetFloat("fSampleStrength", curBlurStrength);
	        GetMaterial().SetFloat("fSampleDist", blurWidth);
	         
	        Graphics.Blit(source, dest, GetMaterial(),1);
	        RenderTexture.ReleaseTemporary(buffer);
			return;
			
		}
		
		 // With neither effect pending, the image passes through unchanged.
		 Graphics.Blit(source, dest);
		
		
    }

    void OnDestroy()
    {
		buffer.Release();
    }
}
