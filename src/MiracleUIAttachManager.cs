/*
 * A Unity component whose Start and Update hooks are both empty.
 */
using UnityEngine;

public class MiracleUIAttachManager : MonoBehaviour {

    public void Start()
    {

    }

    public void Update()
    {
    }
}
