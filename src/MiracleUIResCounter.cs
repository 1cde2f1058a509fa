/*
 * Loads the named texture into the widget on Start and shares it through a reference count on the
 * atlas entry. On destruction it lowers the count and destroys the texture when the count reaches
 * zero.
 */
using UnityEngine;

public class MiracleUIResCounter : MonoBehaviour
{    
    public string resName;
    public UITexture widget;
    public System.Action<Texture> action;
    bool isResHasLoaded = false;

    MiracleAtlas.UITex myUITex;

    public void Start()
    {
        MiracleAtlas.Instance.GetUITexture(resName, delegate(MiracleAtlas.UITex uiTex)
        {
            // Unity's null check on this skips a load that finishes after destruction, so no count
            // is taken that OnDestroy would never release.
            if (this != null && widget != null)
            {
                isResHasLoaded = true;
                widget.mainTexture = uiTex.texture;
                uiTex.texRefCount++;

                myUITex = uiTex;
            }
        });
    }

    public void OnDestroy()
    {
        if (isResHasLoaded && myUITex != null)
        {
            myUITex.texRefCount -- ;
            if (myUITex.texRefCount == 0)
            {
                myUITex.Destroy();
            }
        }
    }
}
