/*
 * Opens one asset bundle from disk as a coroutine and tells every task waiting on it when the
 * attempt ends. The constructor chooses a persistent data location if the manager lists the
 * lowercased path there, otherwise the streaming location. Load stores the opened bundle in the
 * common or UI dictionary under the original path. Complete then notifies the manager and lowers
 * each task's JobCount, which may start their asset loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
//资源包加载任务
public class LoadAssetBundleJob
{

    public string url;
    public string path;
    private DownLoadTaskType type;
    public DownLoadTaskType Type
    {
        get
        {
            return type;
        }
    }
    private List<LoadAssetBundleTask> taskList = new List<LoadAssetBundleTask>();

    public LoadAssetBundleJob(string path, LoadAssetBundleTask task, DownLoadTaskType type = DownLoadTaskType.Task_Common)
    {
        this.path = path;
       
        if (MiracleResourceManager.Instance.persistentAssetDict.ContainsKey(path.ToLower()))
        {
            // A separator is inserted for the persistent location but not for StreamPath, so
            // StreamPath is expected to end with its own separator.
            url = MiracleResourceManager.Instance.PersistentDataPath + "/" + path.ToLower();
        }
        else
        {
            url = MiracleResourceManager.Instance.StreamPath + path.ToLower();
        }
        this.type = type;
        if (task != null)
        {
            taskList.Add(task);
        }

    }
    /// <summary>
    /// Tasks added here count down along with the constructor's task when this job completes.
    /// </summary>
    public void AddTask(LoadAssetBundleTask task)
    {
        taskList.Add(task);
    }
    public void StartDownLoad()
    {
        //开启协同加载                    
        MiracleGameManager.Instance.StartCoroutine(Load());        
    }

    protected IEnumerator Load()
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {            
            if (type == DownLoadTaskType.Task_Common)
            {
                // Keyed by the original path, not the lowercased one used for the URL.
                // Dictionary.Add throws if the key already exists, which would end the coroutine
                // before Complete runs.
                MiracleResourceManager.Instance.loadedAssetBundles.Add(path, new LoadedAssetBundle(www.assetBundle));
            }
            else
            {
                MiracleResourceManager.Instance.loadedUIAssetBundles.Add(path, new LoadedAssetBundle(www.assetBundle));
            }
        }
        else
        {
            Debug.LogError("Can't load AssetBundle url = " + www.url + " Error = " + www.error);
        }
        // Complete runs after both success and failure, so waiting tasks always count down; on
        // failure no bundle is stored and their own lookup decides what follows.
        www.Dispose();
        Complete();
    }
    private void Complete()
    {
        // The manager is told first; task decrements come after and may immediately start asset
        // loads from the now stored bundle.
        MiracleResourceManager.Instance.JobLoadComplete(this);
        for(int i = 0;i < taskList.Count;i++)
        {
            taskList[i].JobCount--;
        }
    }
}
