/*
 * Declares an empty MonoBehaviour component with no fields or behaviour.
 */
namespace Logic
{
	using UnityEngine;
	using WellFired;
	using Proto;

	public class MiracleUIEquipStreSuccinct : MonoBehaviour 
	{
		
	}
}
