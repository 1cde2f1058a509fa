using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A background-sound area of the map (the map's audioDatas, built under AudioAreaManager): a box
/// width x height or a circle of radius width around this object. Entering it plays audioId;
/// playModel 1 plays once. Like MiracleSecurity, the enabled areas are listed in audioarea.
/// </summary>
public class MiracleAudioArea : MonoBehaviour
{
    [HideInInspector]
    public float width;
    [HideInInspector]
    public float height;
    [HideInInspector]
    public bool isBox;
    [HideInInspector]
    public int playModel;
    [HideInInspector]
    public int audioId;

    public static List<MiracleAudioArea> audioarea = new List<MiracleAudioArea>();

    void OnEnable()
    {
        audioarea.Add(this);
    }

    void OnDisable()
    {
        audioarea.Remove(this);
    }
}
