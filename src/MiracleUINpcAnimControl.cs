/*
 * Plays an NPC build animation on request. The animator on the same object is fetched lazily, its
 * Show flag is set to 1 while building, and after the alliance build time a scheduled BuildFinish
 * sets Show back to 0 and fires a one-shot completion delegate.
 */
using UnityEngine;
using System;


public class MiracleUINpcAnimControl : MonoBehaviour
{
    MiracleNpcAnimatorController anim;

    System.Action finishDel;

    void Start()
    {
        if (null == anim)
        {
            anim = transform.GetComponent<MiracleNpcAnimatorController>();
        }

        if (null != anim)
        {
            anim.SetNpcType(false);
        }
    }


    public void StartBuild(Action del)
    {
        if (null == anim)
        {
            anim = transform.GetComponent<MiracleNpcAnimatorController>();
        }
        if (null != anim)
        {           
            anim.SetNpcType(false);
            anim.Show = 1;
        }

        // A null delegate leaves any earlier pending callback in place rather than clearing it.
        if (del != null)
        {
            finishDel = del;
        }

        Invoke("BuildFinish", Singleton<MiracleAllienceData>.Instance.AllienceBuildTime);
    }

    void BuildFinish()
    {
        if (null != anim)
        {
            anim.Show = 0;
        }
        if (finishDel != null)
        {
            finishDel();
            finishDel = null;
        }
    }
    /// <summary>
    /// Disabling drops both the callback and the scheduled finish, so Show keeps whatever value it
    /// had.
    /// </summary>
    public void  OnDisable()
    {
        finishDel = null;
        if (IsInvoking("BuildFinish"))
        {
            CancelInvoke("BuildFinish");
        }
    }
}
