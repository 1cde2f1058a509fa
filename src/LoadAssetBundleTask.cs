/*
 * Describes one asset to pull from a bundle and the actions waiting on it, and decides when that
 * load may start. The bundle jobs it depends on lower JobCount, and when the count falls to zero
 * or below it looks up the opened bundle. It then starts an AssetLoadAsyncOperation coroutine, or
 * gives every waiting action null if the bundle is missing. Every task's action list opens with a
 * callback that reports the task's completion to the resource manager.
 */
using MiracleEnumType;
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 资源加载任务
/// </summary>
public class LoadAssetBundleTask
{
    private string url;
    public string FullPath
    {
        get
        {
            return url;
        }
    }
    public string m_AssetName;
    public Type m_Type;
    public DownLoadTaskType type;    
    public MiracleEnumType.TargetType  targetType;    
    private int jobCount;

    /// <summary>
    /// Actions are called in insertion order with the loaded object, or null on failure; the first
    /// entry is always the manager notification added by the constructor.
    /// </summary>
    public List<Action<UnityEngine.Object>> m_LoadCompeleteAction = new List<Action<UnityEngine.Object>>();
    public LoadAssetBundleTask(string path, string assetName,Type type,TargetType targetType,Action<UnityEngine.Object> action,DownLoadTaskType taskType = DownLoadTaskType.Task_Common)
    {
        this.url = path;
        this.m_AssetName = assetName;
        this.m_Type = type;        
        this.type = taskType;
        this.targetType = targetType;        
        // Added before the caller's action, so the manager hears of completion before the caller's
        // own callback runs.
        m_LoadCompeleteAction.Add(delegate(UnityEngine.Object o)
        {
            MiracleResourceManager.Instance.TaskLoadComplete(this);
        });

        // A null action is skipped, leaving only the manager notification.
        if (action != null)
        {
            m_LoadCompeleteAction.Add(action);
        }
        
    }
    public void AddTaskCompleteAction(Action<UnityEngine.Object> action)
    {
        if (action != null)
        {
            m_LoadCompeleteAction.Add(action);
        }
    }
    /// <summary>
    /// Counts bundle jobs still pending for this task. For example, set to 2, the first job's
    /// decrement leaves 1 and nothing happens; the second gives 0 and starts the asset load.
    /// </summary>
    public int JobCount//Job的完成数量，当Job数完成后开启协程进行加载这个任务。
    {
        get{
            return jobCount;
        }
        set{
            jobCount = value;
            // Every set that lands at zero or below starts a load, so a further decrement past
            // zero would start another one.
            if (jobCount <= 0)
            {
                LoadedAssetBundle loadedAsset = null;
                if (type == DownLoadTaskType.Task_Common)
                {
                    // Common tasks read from loadedAssetBundles, interface tasks from
                    // loadedUIAssetBundles. If the bundle is absent, an error is logged and
                    // every waiting action is invoked with null.
                    loadedAsset = MiracleResourceManager.Instance.GetLoadedAssetBundle(url, null);//获取资源包
                    if (loadedAsset != null)
                    {                        
                        MiracleGameManager.Instance.StartCoroutine(new AssetLoadAsyncOperation(loadedAsset, m_AssetName, m_Type, this));
                    }
                    else
                    {
                        Debug.LogError(url + "  NULL!!!!!!!!!!!   m_AssetName : " + m_AssetName);                        
                        // The loop runs over a snapshot copy, so an action that changes the list
                        // does not break the foreach; the list is not cleared on this path.
                        foreach (Action<UnityEngine.Object> completeAction in m_LoadCompeleteAction.ToArray())
                        {
                            try
                            {
                                completeAction(null);
                            }
                            catch (Exception e)
                            {
                                Debug.LogError("LoadAction Error , Error message = " + e.ToString());
                            }
                        }
                    }
                }
                else
                {
                    // Interface tasks look in the separate UI bundle store, so the same path can
                    // exist in both stores independently.
                    loadedAsset = MiracleResourceManager.Instance.GetLoadedUIAssetBundle(url, null);//获取资源包
                    if (loadedAsset != null)
                    {                        
                        MiracleGameManager.Instance.StartCoroutine(new AssetLoadAsyncOperation(loadedAsset, m_AssetName, m_Type, this));
                    }
                    else
                    {
                        Debug.LogError(url + "  NULL!!!!!!!!!!!   m_AssetName : " + m_AssetName);
                        foreach (Action<UnityEngine.Object> completeAction in m_LoadCompeleteAction.ToArray())
                        {
                            try
                            {
                                completeAction(null);
                            }
                            catch (Exception e)
                            {
                                Debug.LogError("LoadAction Error , Error message = " + e.ToString());
                            }
                        }
                    }
                }       
                
            }
        }
    }
}
