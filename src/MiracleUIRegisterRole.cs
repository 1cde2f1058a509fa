/*
 * Sets roleType in Awake from the exact, case-sensitive name of its GameObject. 'Mysterious' maps
 * to Occupation_None, and any other name leaves the field unchanged.
 */
using UnityEngine;
using System;

public class MiracleUIRegisterRole : MonoBehaviour {
	public OccupationType roleType;
	public void Awake(){
		Transform roleTrans = transform;
		if (roleTrans.name.Equals("Swordman", StringComparison.Ordinal)){
			this.roleType = OccupationType.Occupation_Swardman_Base;
		}else if (roleTrans.name.Equals("Magician", StringComparison.Ordinal)){
			this.roleType = OccupationType.Occupation_Wizerd_Base;
		}else if (roleTrans.name.Equals("Archer", StringComparison.Ordinal)){
			this.roleType = OccupationType.Occupation_Archer_Base;
		}else if (roleTrans.name.Equals("Mysterious", StringComparison.Ordinal)){
			this.roleType = OccupationType.Occupation_None;
		}
	}
}
