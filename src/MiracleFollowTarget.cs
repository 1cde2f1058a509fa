/*
 * Each frame, copies the target's position, and its euler rotation when isrotate is set, onto this
 * object. Once the target is null or inactive, it hands this transform back to
 * MiracleSpawnerParticle's Despawner.
 */
using UnityEngine;

public class MiracleFollowTarget : MonoBehaviour
{

    #region private
    private Transform myTrans;
    #endregion
    public Transform target;
    public bool isrotate;

    void Awake()
    {
        myTrans = transform;
    }
    // Update is called once per frame
    void Update()
    {
        if (target != null && target.gameObject.activeSelf)
        {
            if (isrotate)
            {
                myTrans.eulerAngles = target.eulerAngles;
            }
            myTrans.position = target.position;
        }
        else
        {
            // This runs on every frame for as long as the target stays missing or inactive.
            MiracleSpawnerParticle.instance.Despawner(myTrans, 0);
        }
    }

}
