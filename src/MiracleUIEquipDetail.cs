/*
 * Declares an empty Unity component that can be attached but defines no fields or behavior.
 */
using UnityEngine;

public class MiracleUIEquipDetail : MonoBehaviour {
}
