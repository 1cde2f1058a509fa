/*
 * A MonoBehaviour whose Start and Update bodies are empty, so it does nothing per frame.
 */
using UnityEngine;

public partial class MiracleCmd : MonoBehaviour {

    void Start()
    {

    }

    void Update()
    {

    }

}
