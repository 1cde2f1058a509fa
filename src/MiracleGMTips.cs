/*
 * Renders one row of tip text in which tokens written as <name> become inline icons next to text
 * labels. Setting text releases pooled children and splits the string into text and face pieces,
 * which go into a shared static list through ParseSymbol. ShowSymbol then reuses or creates a
 * UILabel or UISprite child for each piece and lays them out side by side, centred on this object.
 * Awake loads the label and icon prefabs asynchronously; if a piece is needed before its prefab
 * arrives, the load callback sets text again so the whole row is rebuilt. Pool entries are marked
 * in use when taken and are released and deactivated by ResetAll, which runs on every new text and
 * on disable.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
/// <summary>
/// Miracle gm tips. 支持UILabel内包含图片的信息 
/// </summary>
public class MiracleGMTips:MonoBehaviour
{
    /// <summary>
    /// Pooled labels; entries are only ever added and toggled between in use and free, never
    /// removed.
    /// </summary>
    private List<LableClass> labelList = new List<LableClass>();
    private List<SpriteClass> spriteList = new List<SpriteClass>();

    /// <summary>
    /// Null until its Awake load callback runs; CreateFace checks for that case.
    /// </summary>
    public GameObject FacePrefab;
    public GameObject Label;
    public bool isHaveIcon;
    /// <summary>
    /// Prefixed to every text label, and each label is closed with the NGUI colour end tag [-].
    /// </summary>
    [HideInInspector]
    public string infoColor;
    private int positionX;
    private List<GameObject> prefabCur;
    /// <summary>
    /// Holds only the current text, at index 0; CreateFace searches it for each token.
    /// </summary>
    public List<string> Prefabs = new List<string>();
    public void Awake()
    {
        
        prefabCur = new List<GameObject>();
        // list is static, so every instance's Awake replaces the one list shared by all instances.
        list = new List<LabelType>();
        useWidgetList = new List<UIWidget>();

        MiracleResourceManager.Instance.LoadUIAssetBundle("GMTipsIcon", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            FacePrefab = (GameObject)asset;
        });
        MiracleResourceManager.Instance.LoadUIAssetBundle("GMTipsLabel", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            Label = (GameObject)asset;
        });
    }

    /// <summary>
    /// 当被隐藏的时候调用 
    /// </summary>
    public void OnDisable()
    {
        ResetAll();
    }


    /// <summary>
    /// Shared output of ParseSymbol; the text setter clears it first because ParseSymbol only
    /// appends.
    /// </summary>
    private static List<LabelType> list;

    /// <summary>
    /// Sets the text. 设置显示的文本
    /// </summary>
    /// <value>The text.</value>
    public string text
    {
        get
        {
            return m_text;
        }
        set
        {
            // Frees the previous row's children first, so ShowSymbol can take them back from the
            // pools.
            ResetAll();
            m_text = value;
            // Reset so that text before the first icon in the new row gets a Center pivot.
            this.center = false;
            
            Prefabs.Clear();
            Prefabs.Add(this.m_text);
            list.Clear();
            ParseSymbol(m_text);
            ShowSymbol(list);
        }
    }

    /// <summary>
    /// Parses the symbol. 将传进来的字段以表情符号为分割，分别创建不同的对象 
    /// </summary>
    /// <param name="value">Value.</param>
    public static void ParseSymbol(string value)
    {
        // Null or empty input adds nothing, so the row stays empty.
        if (string.IsNullOrEmpty(value))
            return;
        int iBegin = 0;
        int iEnd = 0;
        string strText;
        string strLast = value;
        // Matches '<', one or more non-space characters, then '>'; because it is greedy, "<a><b>"
        // with no space in between is a single token.
        string pattern = "\\<\\S\\S*\\>";
        MatchCollection matchList = Regex.Matches(value, pattern);
        if (matchList.Count > 0)
        {
            foreach (System.Text.RegularExpressions.Match item in matchList)
            {
                string strName = item.Value;

                // Searches the not-yet-consumed remainder, so a repeated token is found at its
                // next occurrence, e.g. "Hi <x> go" gives Text "Hi ", Face "<x>" and Text " go".
                iBegin = strLast.IndexOf(strName);
                iEnd = iBegin + strName.Length;
                if (iBegin > -1)
                {
                  
                    strText = strLast.Substring(0, iBegin);
                    if (!string.IsNullOrEmpty(strText))
                    {
                        list.Add(new LabelType(strText, InfoType.Text));
                    }
                    if (!string.IsNullOrEmpty(strName))
                    {
                        list.Add(new LabelType(strName, InfoType.Face));  
                    }                    
                    strLast = strLast.Substring(iEnd);
                }
            }
            if (!string.IsNullOrEmpty(strLast))
            {
                list.Add(new LabelType(strLast, InfoType.Text));
            }
        }
        else
        {
            // With no token at all, the whole string becomes one text piece.
            list.Add(new LabelType(strLast, InfoType.Text));
        }
    }

    /// <summary>
    /// 根据传进来的类型分别创建图片或者文字
    /// </summary>
    /// <param name="list">List.</param>
    public void ShowSymbol(List<LabelType> list)
    {
        this.useWidgetList.Clear();
        foreach (var _label in list)
        {
            switch (_label.type)
            {
                case InfoType.Text:
                    CreateTextLabel(_label.info);
                    break;
                case InfoType.Face:

                    CreateFace(_label.info);
                    break;                
            }
        }

        // The total width of all pieces; half of it places the row's left edge so the row ends up
        // centred on this object.
        int widthHalf = 0;
        int width = 0;
        for (int k = 0; k < useWidgetList.Count; k++)
        {                   
             width = width+useWidgetList[k].width; 
            
            
        }
        widthHalf = width / 2;

        // A single widget is centred directly; with a Left pivot it is moved left by half its
        // width.
        if (useWidgetList.Count == 1)
        {
            if (useWidgetList[0].pivot == UIWidget.Pivot.Center)
            {
                
                useWidgetList[0].transform.localPosition = new Vector3(0, 0, 0);
            }else if (useWidgetList[0].pivot == UIWidget.Pivot.Left)
            {
                
                useWidgetList[0].transform.localPosition = new Vector3(-useWidgetList[0].width / 2, 0, 0);
            }
        }else if (useWidgetList.Count>1)
        {
            if (useWidgetList[0].pivot == UIWidget.Pivot.Center)
            {
                
                // Worked example: widths 100 and 44, both Center: total 144, half 72, so the first
                // widget sits at -72+50=-22 and its right edge at 28.
                useWidgetList[0].transform.localPosition = new Vector3(-widthHalf + useWidgetList[0].width / 2, 0, 0);
            }
            else if (useWidgetList[0].pivot == UIWidget.Pivot.Left)
            {
                
                useWidgetList[0].transform.localPosition = new Vector3(-widthHalf, 0, 0);
            }
            // Each widget starts at the right edge of the previous one; continuing the example,
            // the 44-wide icon sits at 28+22=50, ending at 72. Widgets with any other pivot are
            // not moved.
            for (int i = 1; i < useWidgetList.Count; i++)
            {
                Vector3 _position = useWidgetList[i - 1].transform.localPosition;
                if (useWidgetList[i - 1].pivot == UIWidget.Pivot.Center)
                {
                    _position+= new Vector3(useWidgetList[i - 1].width / 2, 0, 0);
                }
                else if (useWidgetList[i - 1].pivot == UIWidget.Pivot.Left )
                {
                    _position+= new Vector3(useWidgetList[i - 1].width, 0, 0);
                }
                if (useWidgetList[i].pivot == UIWidget.Pivot.Center)
                {
                    
                    useWidgetList[i].transform.localPosition = new Vector3(_position.x+useWidgetList[i].width / 2, 0, 0);
                }

                
                else if (useWidgetList[i].pivot == UIWidget.Pivot.Left )
                {
                    
                    useWidgetList[i].transform.localPosition = new Vector3(_position.x, 0, 0);
                }
            }

        }

    }
    /// <summary>
    /// 创建文字对象，重对象池里面取出读取，如果没有重生成，取出该对象后应将之压入list中
    /// </summary>
    /// <param name="value">Value.</param>
    public void CreateTextLabel(string value)
    {

        // If the prefab is still loading, the callback sets the current text again so that the
        // whole row is rebuilt and laid out with it.
        if (Label == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("GMTipsLabel", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                Label = (GameObject)asset;
                if (Label != null)
                    text = m_text;
            });
        }
        else
            SubCreateTextLabel(value);
    }

    public void SubCreateTextLabel(string value)
    {
        
        // Takes a free pooled label, or instantiates one under this transform and registers it as
        // in use.
        UILabel useLabel = GetFreeUILable();
        if (useLabel == null)
        {
            GameObject goLabel = GameObject.Instantiate(Label) as GameObject;
            goLabel.transform.parent = this.transform;
            useLabel = goLabel.GetComponent<UILabel>();
            
            goLabel.transform.localScale = Vector3.one;
            LableClass info = new LableClass();
            info.isUse = true;
            info.label = useLabel;
            labelList.Add(info);
        }
        string strPrefabCur = "";
        string strTemp = "";
        NGUIText.fontSize = useLabel.fontSize;
        NGUIText.finalSize = useLabel.fontSize;
        NGUIText.dynamicFont = useLabel.trueTypeFont;      
          
        
        strPrefabCur = value;             
        // Only the part before the first line break is shown; the rest of the piece is not
        // displayed.
        int index = strPrefabCur.IndexOf("\n");
        // center is false until an icon has been placed in this row, so text after an icon gets a
        // Left pivot.
        if (!center)
        {
            useLabel.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Center;
        }
        else
        {
            useLabel.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Left;
            this.positionX =   this.positionX- useLabel.width;
        }
        

        if (index > -1)
        {
            strTemp = strPrefabCur.Substring(0, index);
        }
        else
        {
            strTemp = strPrefabCur;
        }
        
        useLabel.text = infoColor + strTemp+"[-]";
        useWidgetList.Add(useLabel.GetComponent<UIWidget>());     
        
        strPrefabCur = strPrefabCur.Remove(0, strTemp.Length) ;

        // Needs a UISprite on this same GameObject; the label is drawn one depth above it.
        useLabel.GetComponent<UILabel>().depth = base.GetComponent<UISprite>().depth + 1;//设置当前UILabel的深度为父级lable的深度加1      


    }
    /// <summary>
    /// 创建图片，从对象池里面取出图片，如果没有，生成一个图片，取出后压入list
    /// </summary>
    /// <param name="value">Value.</param>
    public void CreateFace(string value)
    {
        int index;
        // The token is looked up in the full current text; if it is not found, the token is shown
        // as plain text instead.
        index = Prefabs[0].IndexOf(value);
        if (index > -1)
        {
            if (FacePrefab == null)
            {
                // As with labels, the callback resets text so the whole row is rebuilt once the
                // icon prefab exists.
                MiracleResourceManager.Instance.LoadUIAssetBundle("GMTipsIcon", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
                {
                    FacePrefab = (GameObject)asset;
                    if (FacePrefab != null)
                        text = m_text;
                });
            }
            else
                SubCreateFace(ref value);
        }
        else
        {
            CreateTextLabel(value);
        }
       
    }

    public void SubCreateFace(ref string value)
    {
        UISprite useSprite = GetFreeUISprite();
        // Switches later text pieces in this row to a Left pivot.
        center = true;
        // Strips the first and last characters, e.g. "<star>" becomes the sprite name "star";
        // because value is passed by ref, the caller's string changes too.
        value = value.Substring(1, value.Length - 2);
        GameObject goLabel;
        if (useSprite == null)
        {
            goLabel = GameObject.Instantiate(FacePrefab) as GameObject;
            goLabel.transform.parent = this.gameObject.transform;   
            // Icons keep the prefab's scale, whereas new labels are set to scale one.
            goLabel.transform.localScale = this.FacePrefab.transform.localScale;
            useSprite = goLabel.GetComponent<UISprite>();
            SpriteClass _sprite = new SpriteClass();
            _sprite.isUse = true;
            _sprite.sprite = useSprite;
            spriteList.Add(_sprite);
        }
        else
        {
            goLabel = useSprite.gameObject;
        }
        goLabel.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Center;
        
        useSprite.spriteName = value;

        // Fixed 44 by 44 size, which is the width ShowSymbol uses for every icon in the layout.
        useSprite.width =44;
        useSprite.height = 44;

        UIWidget _widget = goLabel.GetComponent<UIWidget>();
     
            
 
        useWidgetList.Add(_widget);       
        // Each face object is also appended to prefabCur; nothing in this class clears that list.
        prefabCur.Add(goLabel);
        goLabel.GetComponent<UISprite>().depth = base.GetComponent<UISprite>().depth + 1;
    }


    /// <summary>
    /// Get free UILable.
    /// </summary>
    /// <returns>The UIL able.</returns>
    public UILabel GetFreeUILable()
    {
        if (labelList == null && labelList.Count <= 0)
            return null;
        // Returns the first free entry whose label still exists, marking it used and activating
        // it; null tells the caller to instantiate a new label.
        for (int i = 0, max = labelList.Count; i < max; ++i)
        {
            if (labelList[i].isUse == false && labelList[i].label != null)
            {
                labelList[i].isUse = true;
                labelList[i].label.gameObject.SetActive(true);
                return labelList[i].label;
            }  
        }
        return null;
    }

    /// <summary>
    /// Get free UIS sprite.
    /// </summary>
    /// <returns>The UIS sprite.</returns>
    public UISprite GetFreeUISprite()
    {
        if (spriteList == null && spriteList.Count <= 0)
            return null;
        // Same scan as for labels: the first free sprite still alive is claimed and activated, or
        // null is returned.
        for (int i = 0, max = spriteList.Count; i < max; ++i)
        {
            if (spriteList[i].isUse == false && spriteList[i].sprite != null)
            {
                spriteList[i].isUse = true;
                spriteList[i].sprite.gameObject.SetActive(true);
                return spriteList[i].sprite;
            }
        }
        return null;
    }
    /// <summary>
    /// Reset this instance.
    /// </summary>
    public void ResetAll()
    {
        // Marks every in-use entry free and hides its object; the objects stay as children so they
        // can be reused.
        for (int i = 0, max = labelList.Count; i < max; ++i)
        {
            if (labelList[i].isUse)
            {
                labelList[i].isUse = false;
                labelList[i].label.gameObject.SetActive(false);
            }
        }
        for (int i = 0, max = spriteList.Count; i < max; ++i)
        {
            if (spriteList[i].isUse && spriteList[i].sprite != null)
            {
                spriteList[i].isUse = false;
                spriteList[i].sprite.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Pool entry pairing a label with its in-use flag.
    /// </summary>
    public class LableClass
    {
        public UILabel label;
        public bool isUse;
    }

    public class SpriteClass
    {
        public UISprite sprite;
        public bool isUse;
    }
    /// <summary>
    /// One parsed piece: the raw text, or the full &lt;name&gt; token for a face.
    /// </summary>
    public class LabelType
    {
        public LabelType(string text, InfoType tp)
        {
            info = text;
            type = tp;
        }
        /// <summary>
        /// The info.
        /// </summary>
        public string info;
        /// <summary>
        /// The type.
        /// </summary>
        public InfoType type;
    }
    public enum InfoType
    {
        Text,
        Face,
    }       

    /// <summary>
    /// The string m_text.
    /// </summary>
    string m_text;
    /// <summary>
    /// The widgets of the current row in display order; ShowSymbol clears and refills it.
    /// </summary>
    private List<UIWidget> useWidgetList;

    /// <summary>
    /// False at the start of each row and set true once an icon is placed; true selects the Left
    /// pivot for text labels.
    /// </summary>
    bool center;

}
