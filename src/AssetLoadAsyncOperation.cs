/*
 * Loads one named asset from an already opened asset bundle without blocking, and runs as a Unity
 * coroutine that polls the request each frame until it finishes. The constructor starts the
 * request and raises the manager's async job count, which IsDone lowers again once the request
 * ends or cannot run. When the request is done, IsDone stores the asset on the bundle and, for
 * item tasks, may patch a missing model material from a dependency bundle. It then runs the task's
 * completion actions and queues the bundle for unloading for some asset types. Interface tasks
 * instead hand the prefab to the UI manager and defer their callbacks until it calls back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Security.Cryptography;
using MiracleEnumType;
/// <summary>
/// 异步读取资源
/// </summary>
public class AssetLoadAsyncOperation:IEnumerator
{
    protected LoadedAssetBundle m_Bundle;
    protected string m_AssetName;
    protected Type m_Type;
    
    protected AssetBundleRequest m_Request;
    protected LoadAssetBundleTask m_Task;

    /// <summary>
    /// Suffix compared character by character against the end of each dependency path, so only
    /// paths ending in these five characters are used as material sources.
    /// </summary>
    private string matDotAStr = "mat.a"; 

    public AssetLoadAsyncOperation(LoadedAssetBundle bundle, string assetName, Type type, LoadAssetBundleTask task = null)
    {
        m_Bundle = bundle;
        m_AssetName = assetName;
        m_Type = type;
        m_Task = task;
        // Raised here and lowered once in IsDone, when the request either finishes or cannot be
        // used.
        MiracleResourceManager.Instance.asyncJobCount++;
        // The request starts at construction, before the coroutine first calls MoveNext, so
        // loading can begin in the same frame the object is created.
        m_Request = m_Bundle.m_AssetBundle.LoadAsync(m_AssetName, m_Type);
    }

    public object Current
    {
        get{
            // Yielding null makes Unity call MoveNext again on the next frame, so the request is
            // polled once per frame.
            return null;
        }
    }

    public bool MoveNext()
    {
        // The coroutine keeps running while IsDone is false; the first true ends it, so IsDone's
        // completion work runs once per coroutine.
        return !IsDone();
    }

    public void Reset(){
    }

    /// <summary>
    /// IsDone has side effects: each call after completion lowers the job count again and reruns
    /// the callbacks. Only the coroutine's MoveNext should poll it.
    /// </summary>
    public bool IsDone()
    {
        // With no request or no opened bundle there is nothing to wait on, so every waiting action
        // gets null and the operation reports itself done.
        if (m_Request == null || m_Bundle == null || m_Bundle.m_AssetBundle == null)
        {
            MiracleResourceManager.Instance.asyncJobCount--;
            for(int i = 0, m_Count = m_Task.m_LoadCompeleteAction.Count;i < m_Count;i++)
            {
                if (m_Task.m_LoadCompeleteAction[i] != null)
                {
                    try
                    {
                        m_Task.m_LoadCompeleteAction[i].Invoke(null);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("LoadAction Error , Error message = " + e.ToString());
                    }
                }
            }
            m_Task.m_LoadCompeleteAction.Clear();
            return true;
        }
        // Finished request: the job count drops and the result is routed by task type.
        if (m_Request != null && m_Request.isDone)
        {
            MiracleResourceManager.Instance.asyncJobCount--;
            if (m_Task.type == DownLoadTaskType.Task_Common)
            {                
                if (m_Task.m_LoadCompeleteAction != null)
                {
                    if (m_Request.asset == null)
                    {
                        Debug.Log("asset is null ,Asset Name = " + m_AssetName);
                    }
                    try
                    {
                        // Stored on the bundle before any callback runs, so callbacks that read
                        // the bundle already see the loaded asset.
                        m_Bundle.asset = m_Request.asset;
                        if (m_Task.targetType == TargetType.Item)
                        {
                            GameObject tar = m_Bundle.asset as GameObject;
                            if (tar != null)
                            {

                                // Only item prefabs with a child named "model" get material
                                // patching; any other shape is passed through unchanged.
                                Transform t = tar.transform.FindChild("model");
                                if (t != null)
                                {
                                    MeshRenderer render = t.GetComponentInChildren<MeshRenderer>();
                                    Material mat = null;
                                    if (null == render)
                                    {
                                        // GetComponentInChildren without arguments skips inactive
                                        // objects, so a second search that includes inactive
                                        // children finds a renderer on a hidden model.
                                        MeshRenderer[] renderList = t.GetComponentsInChildren<MeshRenderer>(true);
                                        if (renderList.Length > 0) mat = renderList[0].sharedMaterial;
                                    }
                                    else
                                    {
                                        mat = render.sharedMaterial;    
                                    }

                                    // Material patching happens only when the model has no
                                    // material and the task's path has dependency data.
                                    if (mat == null && MiracleResourceManager.Instance.Dependence.ContainsKey(m_Task.FullPath))
                                    {
                                        DependenceInfo mInfo = MiracleResourceManager.Instance.Dependence[m_Task.FullPath];
                                        List<string> matList = mInfo.val;
                                        for (int i = 0; i < matList.Count;i++ )
                                        {
                                            string matPath = matList[i];

                                            bool needload = true;
                                            for (int j = 0; j < matDotAStr.Length; j++)
                                            {
                                                // Aligns the last five characters of matPath with
                                                // matDotAStr; for a path ending in "x.mat.a", j = 0
                                                // compares 'm' with 'm', and any mismatch clears
                                                // needload.
                                                if (matPath[matPath.Length - 1 - (matDotAStr.Length - 1) + j] != matDotAStr[j])
                                                {
                                                    needload = false;
                                                }
                                            }

                                            // A dependency is used only if its bundle is already
                                            // loaded under the same path key.
                                            if (MiracleResourceManager.Instance.loadedAssetBundles.ContainsKey(matPath))
                                            {
                                                if (needload)
                                                {
                                                    if (null == render)
                                                    {
                                                        MeshRenderer[] renderList = t.GetComponentsInChildren<MeshRenderer>(true);
                                                        if (renderList.Length > 0) renderList[0].sharedMaterial = MiracleResourceManager.Instance.loadedAssetBundles[matPath].asset as Material;
                                                    }
                                                    else
                                                    {
                                                        render.sharedMaterial = MiracleResourceManager.Instance.loadedAssetBundles[matPath].asset as Material;
                                                    }
                                                    // The first loaded dependency whose path has the
                                                    // suffix supplies the material; later entries are
                                                    // ignored.
                                                    break;                                                  
                                                   
                                                }
                                            }
                                        }

                                      
                                    }
                                }
                            }
                        }                                 

                        // The count is taken before the loop, so actions added while callbacks run
                        // are not called here and are then dropped by Clear. The first entry is
                        // the task's own TaskLoadComplete callback from its constructor.
                        for(int i = 0, m_Count = m_Task.m_LoadCompeleteAction.Count; i < m_Count;i++)
                        {
                            if (m_Task.m_LoadCompeleteAction[i] != null)
                            {
                                try
                                {
                                    m_Task.m_LoadCompeleteAction[i].Invoke(m_Request.asset);
                                }
                                catch (Exception e)
                                {
                                    Debug.LogError("LoadAction Error , Error message = " + e.ToString());
                                }
                            }
                        }
                        m_Task.m_LoadCompeleteAction.Clear();
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("null Exception ,Asset Name = " + m_AssetName + e.ToString() + e.StackTrace);
                    }
                    
                    // Only these asset types put the bundle in the unload queue; other types leave
                    // it where it is.
                    if (m_Type == typeof(GameObject) || m_Type == typeof(Transform) || m_Type == typeof(RuntimeAnimatorController))
                    {
                        MiracleResourceManager.Instance.needUnloadAssetBundleQueue.Enqueue(m_Bundle);
                    }
                }
            }
            else
            {
                GameObject go = m_Request.asset as GameObject;
                if (null != go)
                {
                    // Interface prefabs go to the UI manager first, and the task's actions run
                    // only when the delegate passed here is invoked.
                    MiracleUIManager.Instance.UIPrefabInitNGUI(m_AssetName, go.transform, delegate()
                    {
                        if (m_Task.m_LoadCompeleteAction != null)
                        {
                            int m_Count = m_Task.m_LoadCompeleteAction.Count;
                            try
                            {
                                for (int i = 0; i < m_Count; i++)
                                {
                                    m_Task.m_LoadCompeleteAction[i].Invoke(m_Request.asset);
                                }
                                m_Bundle.asset = m_Request.asset;
                            }
                            catch (Exception e)
                            {
                                Debug.LogError("null Exception ,Asset Name = " + m_AssetName + e.ToString() + e.StackTrace);
                            }

                            // Unlike the common path, RuntimeAnimatorController is not in this
                            // check, so only GameObject and Transform results queue the bundle.
                            if (m_Type == typeof(GameObject) || m_Type == typeof(Transform))
                            {
                                MiracleResourceManager.Instance.needUnloadAssetBundleQueue.Enqueue(m_Bundle);
                            }
                        }
                    });
                }
                else
                {
                    Debug.LogError("init ngui fail: " + m_Task.FullPath);
                }
            }
        }
        // True once the request is finished, whether or not the asset itself loaded.
        return m_Request != null && m_Request.isDone;
    }
}
