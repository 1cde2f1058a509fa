using UnityEngine;
/// <summary>
//------------------------------------------
///
///	锁定特效朝向
///
//------------------------------------------
/// </summary>
public class MiracleParticleLock : MonoBehaviour {

    public Transform StartTrans;
    public Transform TargetTrans;
    private Transform trans;

	// Use this for initialization
	void Start () {
        trans = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
        // Only the facing changes, but both ends must be set. They are cleared on disable, so a
        // reused effect stays still until new ends are assigned.
        if (StartTrans != null && TargetTrans != null)
        {
            trans.LookAt(TargetTrans); 
        }
	}

    void OnDisable()
    {
        StartTrans = null;
        TargetTrans = null;
    }
}
