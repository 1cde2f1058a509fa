/*
 * Enlarges a UITexture background so it still covers the screen when the device aspect ratio
 * differs from 1280x720, recomputing on Start and every enable from sizes cached in Awake.
 */
using UnityEngine;

/// <summary>
//------------------------------------------
///
/// 调整背景大小
///
//------------------------------------------
/// </summary>
public class MiracleResizeTextureBG : MonoBehaviour {

	 float standardWidth = 1280f;
	 float standardHeight = 720f;

     float deviceWidth;
     float deviceHeight;

	private float backWidth;
	private float backHeight;
	private float standardAspect;
	private float deviceAspect;

    UITexture tex;

	// Use this for initialization
	void Awake () {

        tex = GetComponent<UITexture>();
        if(tex != null)
        {
            backWidth = tex.width;
            backHeight = tex.height;
            standardAspect = standardWidth / standardHeight;
            deviceWidth = Screen.width;
            deviceHeight = Screen.height;
            deviceAspect = deviceWidth / deviceHeight;
        }
	}
	void Start()
	{
        Rest();
	}
	
	void OnEnable () {

         Rest();
	}

    /// <summary>
    /// Compares the stretch needed along the wider axis with how far the texture already exceeds
    /// the standard size, and enlarges only when it falls short; starting from the Awake sizes
    /// keeps repeated calls from compounding.
    /// </summary>
    void Rest()
    {
        if (tex == null)
            return;
        
        float scale = 0;
        float curScale = 0;
        if (deviceAspect > standardAspect)
        {
            curScale = deviceAspect / standardAspect;
            scale = backWidth / standardWidth;
        }
        else
        {
            curScale = standardAspect / deviceAspect;
            scale = backHeight / standardHeight;
        }
        
        if (scale >= curScale)
        {

        }
        else
        {
            // Example: a 2340x1080 screen and a 1280x720 texture give curScale 1.21875 and scale
            // 1, so height becomes ceil(877.5)+2 = 880 and width 1560.
            curScale /= scale;
             
              tex.height = Mathf.CeilToInt(backHeight * curScale) + 2;
              tex.width = Mathf.CeilToInt(backWidth * curScale);
            
        }
    }

}
