/*
 * Makes sure its GameObject has a UITexture in Awake, then passes that texture to
 * RadialBlur.Instance.GetUIBlurTexture on Start, OnEnable and OnBack.
 */
using UnityEngine;

public class AttachTextureToUITex : MonoBehaviour
{
    UITexture tex;

    void Awake()
    {
        tex = GetComponent<UITexture>();
        if (tex == null)
        {
            tex = gameObject.AddComponent<UITexture>();
        }
        
    }

    void Start()
    {
        RadialBlur.Instance.GetUIBlurTexture(tex);
    }

    void OnEnable()
    {
        RadialBlur.Instance.GetUIBlurTexture(tex);
    }

    void OnBack()
    {
        RadialBlur.Instance.GetUIBlurTexture(tex);
    }
}
