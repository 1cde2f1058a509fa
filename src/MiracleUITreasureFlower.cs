/*
 * A fill bar driven by iTween.ValueTo: every tween step calls UpdateValue to set the sprite's fill
 * and report progress, and reaching 1 calls StopMove_Sucess. The bar then runs the success
 * callback, clears all callbacks and deactivates itself. StopMove_UnSucess stops the tween early
 * and runs the failure callback instead. With SetFollow, Update keeps the bar over a world object
 * by mapping its position through the main camera's viewport into the NGUI camera's space.
 */
using System;
using System.Linq;

using Proto;
using UnityEngine;
using Object = UnityEngine.Object;

public class MiracleUITreasureFlower : MonoBehaviour
{
    /// <summary>
    /// Progress, success and failure callbacks; ClearDel empties them after each finish and when
    /// the object is disabled.
    /// </summary>
    private Action<float> onGongDel;
    private Action sucessDel;
    private Action unSucessDel;
    private UISprite loadingSpr;

    /// <summary>
    /// Enables per-frame following of followTrans in Update.
    /// </summary>
    public bool follow;

    public Transform followTrans;
    public void StartMove(Action<float> dele, Action sucDel, Action unSucDel)
    {
        iTween.Stop(gameObject);
        // Duration comes from ConstData row 154 in milliseconds: "3000" gives a 3-second tween.
        float time = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(154).constdata) / 1000f;
        InitLoadingSpr();
        onGongDel = dele;
        sucessDel = sucDel;
        unSucessDel = unSucDel;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1d, "onupdate", "UpdateValue", "time", time, "oncomplete", "StopMove_Sucess"));
    }

    public void StartRun(Action action, float left, float time)
    {
        iTween.Stop(gameObject);
        ClearDel();
        sucessDel = action;
        InitLoadingSpr();
        // Resumes a partly done action: with time 10 and left 4, the bar starts at 0.6 and fills
        // the rest over 4 seconds.
        float from = 1f * (time - left) / time;
        iTween.ValueTo(gameObject, iTween.Hash("from", from, "to", 1d, "time", left, "onupdate", "UpdateValue", "oncomplete", "StopMove_Sucess"));
    }

    public void StartRun(Action action, float time)
    {
        iTween.Stop(gameObject);
        ClearDel();
        sucessDel = action;
        InitLoadingSpr();
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1d, "time", time, "onupdate", "UpdateValue", "oncomplete", "StopMove_Sucess"));
    }

    /// <summary>
    /// Finds the fill sprite at UI_Frame/UI_Line once and resets it to empty on every start.
    /// </summary>
    public void InitLoadingSpr()
    {
        if (null == loadingSpr)
        {
            loadingSpr = transform.Find("UI_Frame/UI_Line").GetComponent<UISprite>();
        }
        loadingSpr.fillAmount = 0;
    }

    /// <summary>
    /// Called by iTween with the current tween value from 0 to 1.
    /// </summary>
    public void UpdateValue(float v)
    {
        loadingSpr.fillAmount = v;
        if (null != onGongDel)
            onGongDel(v);
    }

    public void StopMove_Sucess()
    {
        if (null != sucessDel)
            sucessDel();
        ClearDel();
        gameObject.SetActive(false);
    }

    public void StopMove_UnSucess()
    {
        iTween.Stop(gameObject);
        if (null != unSucessDel)
            unSucessDel();
        ClearDel();
        gameObject.SetActive(false);
    }
    Camera m_maincamera;
    Camera m_nguicamera;

    Vector3 pos;
    Vector3 v;
    /// <summary>
    /// Starts following trans; the two cameras are found on first use and kept for Update.
    /// </summary>
    public void SetFollow(Transform trans,bool fol)
    {
        InfoMgr<ConstData>.Instance.GetInfo(213);
        followTrans = trans;
        follow = fol;
        if (null == m_maincamera)
        {
            m_maincamera = Camera.main;
        }
        if (null == m_nguicamera)
        {
            m_nguicamera = NGUITools.FindCameraForLayer(HUDRoot.go.layer);
        }
    }

	public void Update () {
        if(follow && null != followTrans)
        {
            // World position to main-camera viewport, then viewport to the NGUI camera's world
            // space, so the bar stays over the object on screen.
            pos = m_maincamera.WorldToViewportPoint(followTrans.position);
            v = m_nguicamera.ViewportToWorldPoint(pos);
            transform.position = v;
        }
	}

    public void ClearDel()
    {
        if (null != onGongDel)
            onGongDel = null;
        if (null != sucessDel)
            sucessDel = null;
        if (null != unSucessDel)
            unSucessDel = null;
    }

    /// <summary>
    /// Deactivation, including the end of a run, stops following, stops the tween and drops every
    /// callback.
    /// </summary>
    public void OnDisable()
    {
        follow = false;
        followTrans = null;
        iTween.Stop(gameObject);
        ClearDel();
    }

}
