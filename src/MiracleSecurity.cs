using System.Collections.Generic;
using UnityEngine;

//This script should be attached to all security points, such as sanctuary location, annual location, and boss location
public class MiracleSecurity : MonoBehaviour
{
    [HideInInspector]
    public float width;
    [HideInInspector]
    public float height;
    [HideInInspector]
    public bool isBox;

    /// <summary>
    /// Static, so it is shared by all scenes; it holds exactly the enabled instances, since each
    /// adds itself on enable and removes itself on disable.
    /// </summary>
    public static List<MiracleSecurity> Securitys = new List<MiracleSecurity>();

    void OnEnable()
    {
        Securitys.Add(this);
    }

    void OnDisable()
    {
        Securitys.Remove(this);
    }
}
