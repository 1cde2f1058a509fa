/*
 * Loads components by type name from a stored reflection Assembly and adds them to GameObjects at
 * run time. Awake publishes the component as the static Instance. InitAssembly must be given the
 * assembly first, because AddComponent can add a missing component only when an assembly is
 * stored. It then adds SDKController to its own GameObject through that same AddComponent path.
 */
using UnityEngine;
using System;

public class DllManager :MonoBehaviour {

    /// <summary>
    /// Set in Awake; if several copies awake, the last one to wake wins.
    /// </summary>
    static public DllManager Instance;
    public System.Reflection.Assembly assembly;
    void Awake()
    {
        Instance = this;

    }

    /// <summary>
    /// 初始化代码。
    /// </summary>
    public void InitAssembly(System.Reflection.Assembly assembly)
    {
        this.assembly = assembly;
        AddComponent(gameObject, "SDKController");
    }

    /// <summary>
    /// 动态添加代码
    /// </summary>
    public Component AddComponent(GameObject prefab, string componentName)
    {
        if(prefab!=null)
        {
            // A component already present under this name is returned as is, so repeated calls
            // never add a duplicate.
            Component com = prefab.GetComponent(componentName);
            if (null == com)
            {
                if (assembly != null)
                {
                    Type type = assembly.GetType(componentName);
                    if (type == null)
                    {
                        Debug.Log("type is null: type = " + componentName);
                    }
                    else
                    {
                        com = prefab.AddComponent(type);
                    }
                }
                else
                {
                    Debug.Log("assembly is null");
                }
            }
            else
            {
                Debug.Log(componentName + "is not null");
            }
            // Still null here when the assembly is missing or has no type of that name, so callers
            // must handle null.
            return com;
        }
        return null;
            
    }
}
