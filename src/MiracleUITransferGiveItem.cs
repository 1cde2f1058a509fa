/*
 * Unity component that carries a WingInfo and an ItemInfo as public fields.
 */
using UnityEngine;

public class MiracleUITransferGiveItem : MonoBehaviour {
    public WingInfo wingInfo;
    public ItemInfo itemInfo;

    void Start () {
	
	}
	
	void Update () {
	
	}
}
