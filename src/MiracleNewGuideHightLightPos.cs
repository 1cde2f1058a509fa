/*
 * Marks a target widget's screen rectangle on a full-screen mask material for a guide step, and
 * ends that step on the next touch. Set projects the target's corners to 0..1 screen coordinates
 * and writes them to the mask material's _CenterSize. Init finds both children once and enlarges
 * the mask for screens wider or narrower than 1280×720. Set calls Init itself, so it also works
 * before Awake has run.
 */
using UnityEngine;

public class MiracleNewGuideHightLightPos : MonoBehaviour {
    public Camera m_camera;

    #region 用于半透挖孔射
    private UITexture textureMask;
    
    public UIWidget textureTarget;


    GameObject min;
    GameObject max;
    private float standardWidth    = 1280;
    private float standardHeight = 720;
    /// <summary>
    /// isInit makes Init run only once; isshow stays true from Set until the first touch.
    /// </summary>
    private bool isInit = false;
    private bool isshow = false;
    protected void Awake()
    {
        Init();
    }
    //私有方法区
    void Init()
    {
        if (isInit)
        {
            return;
        }
        // The children must be named exactly "TextureMask" and "TextureTarget"; the target found
        // here replaces any value assigned in the Inspector.
        textureMask = this.transform.FindChild("TextureMask").GetComponent<UITexture>();
        textureTarget = this.transform.FindChild("TextureTarget").GetComponent<UIWidget>();
        isInit = true;
        TextureMaskAdapter();
    }

    void Update()
    {
        #region 引导点击任意位置关闭
        if (isshow)
        {
            // A touch anywhere on the screen ends the step. isshow is cleared first, so StopStep
            // runs once per Set.
            if (Input.touchCount>0)
            {
                isshow = false;
                MiracleNewGuidelManerger.Instance.StopStep(false);
            }
        }
        #endregion
    }
    public void Set()
    {
        Init();
        isshow = true;
        
        if (min == null)
        {
            min = new GameObject("minTemp");
        }
        if (max == null)
        {
            max = new GameObject("maxTemp");
        }
        // The helpers are placed at half the target's size on each axis, which are its bottom-left
        // and top-right corners when its pivot is centred.
        min.transform.parent = textureTarget.transform;
        max.transform.parent = textureTarget.transform;
        min.transform.localPosition = new Vector3(-textureTarget.width/2,  -textureTarget.height/2, 0);
        max.transform.localPosition = new Vector3( textureTarget.width / 2, textureTarget.height / 2, 0);
        Vector3 minPosition = this.m_camera.WorldToScreenPoint(min.transform.position);
        Vector3 maxPosition = this.m_camera.WorldToScreenPoint(max.transform.position);
        Material mat = this.textureMask.material;
        // Dividing by the screen size gives 0..1 coordinates, e.g. a corner at (320, 180) on a
        // 1280×720 screen becomes (0.25, 0.25); the vector is ordered minX, maxX, minY, maxY.
        float minX = minPosition.x / Screen.width;
        float minY = minPosition.y / Screen.height;
        float maxX = maxPosition.x / Screen.width;
        float maxY = maxPosition.y / Screen.height;
        mat.SetVector("_CenterSize", new Vector4(minX, maxX, minY, maxY));
        this.textureMask.enabled = false;
        this.textureMask.enabled = true;
    }
    void TextureMaskAdapter()
    {
        this.textureMask.MakePixelPerfect();
        float deviceWidth = Screen.width;
        float deviceHigth = Screen.height;
        float standardScale = standardWidth / standardHeight;
        float curSceenScale = deviceWidth / deviceHigth;
        float x = this.textureMask.width;
        float y = this.textureMask.height;
        float sacle = 0;
        float newScale = 0;
        // Wider screen example: at 1920×800 the ratio is 2.4 against 1.78, so newScale is 1.35. A
        // 1280-wide mask has a scale of 1, so the width becomes 1728 and the height 1728×800/1920
        // = 720.
        if (curSceenScale > standardScale)
        {
            newScale = curSceenScale / standardScale;
            sacle = x / standardWidth;
            if (sacle >= newScale)
            {
                return;
            }
            newScale = newScale / sacle;

            this.textureMask.width = Mathf.CeilToInt(this.textureMask.width * newScale);
            this.textureMask.height = Mathf.CeilToInt(this.textureMask.width * Screen.height * 1f / Screen.width);

        }
        else
        {
            // Narrower screen example: at 1024×768, newScale is 1.78/1.33 = 1.33. A 720-high mask
            // has a scale of 1, so the height becomes 960 and the width 960×1024/768 = 1280.
            newScale = standardScale / curSceenScale;
            sacle = y / standardHeight;
            if (sacle >= newScale)
            {
                return;
            }
            newScale = newScale / sacle;
            this.textureMask.height = Mathf.CeilToInt(this.textureMask.height * newScale);
            this.textureMask.width = Mathf.CeilToInt(this.textureMask.height * Screen.width * 1f / Screen.height);
        }
    }

    void OnDisable()
    {

    }
    #endregion
}
