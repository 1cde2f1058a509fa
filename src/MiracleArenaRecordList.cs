/*
 * Row component that caches its List/Label text label when it wakes.
 */
using System.Collections.Generic;
using UnityEngine;

//竞技场主UI显示栏
public class MiracleArenaRecordList : MonoBehaviour
{
	public UILabel m_record;

	private void Awake()
	{
		this.m_record = base.transform.FindChild("List/Label").GetComponent<UILabel>();
	}
}
