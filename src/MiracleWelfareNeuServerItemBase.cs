/*
 * Base for welfare rows: subclasses override Init, guarded by m_isInit, and Show, while
 * SetCallBack stores a click callback taking uint arrays.
 */
using UnityEngine;
using System;

public class MiracleWelfareNeuServerItemBase : MonoBehaviour
{
    protected bool m_isInit = false;
    protected Action<uint[]> ClickCallback;
    //初始化
    public virtual void Init()
    {
        //转移到具体的子类里唉
    }

    //显示方法，传入协议
    public virtual void Show(Proto.ActivityItems items, uint activityId , int index)
    {

    }

    //设置点击回调函数
    public virtual void SetCallBack(Action<uint[]> call)
    {
        ClickCallback = call;
    }
}
