/*
 * Blocks repeat clicks: each click turns off the BoxCollider for a delay read from constant 116 in
 * milliseconds and turned into seconds, e.g. 500 gives 0.5.
 */
using UnityEngine;
using System.Collections;

public class MiracleBtnCooling : MonoBehaviour {

    BoxCollider boxCollider;
    
    public void Awake()
    {
        boxCollider = this.GetComponent<BoxCollider>();
    }

    public void Start()
    {
        string data = InfoMgr<ConstData>.Instance.GetInfo(116).constdata;
        IntervalTime = float.Parse(data) / 1000;
    }

    public void OnEnable()
    {
        // Unity stops coroutines when the object is disabled, so the collider is turned back on
        // here in case one was cut off mid-delay.
        gameObject.GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(boxCollider.gameObject).onClick += OnBtnClick;
    }

    public void OnBtnClick(GameObject go)
    {
        if (gameObject.activeInHierarchy) 
        {
            StartCoroutine(SetBoxCollider());        
        }
    }

    public IEnumerator SetBoxCollider()
    {
        boxCollider.enabled = false;
        yield return new WaitForSeconds(IntervalTime);
        boxCollider.enabled = true;
    }

    public void OnDisable()
    {
        UIEventListener.Get(boxCollider.gameObject).onClick -= OnBtnClick;
    }

    private float IntervalTime = 1f;
}
