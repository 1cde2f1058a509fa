/*
 * Keeps a static registry of every enabled MiracleTransport. Each one adds itself when enabled and
 * removes itself when disabled, and its size, box flag and id are hidden from the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleTransport : MonoBehaviour
{
    public static List<MiracleTransport> Transports = new List<MiracleTransport>();

    [HideInInspector]
    public float width;
    [HideInInspector]
    public float height;

    [HideInInspector]
    public bool isBox;

    [HideInInspector]
    public int id;

    void OnEnable()
    {
        Transports.Add(this);
    }
    void OnDisable()
    {
        Transports.Remove(this);
    }
}
