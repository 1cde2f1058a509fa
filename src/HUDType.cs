/*
 * Holds a stable type value assigned to a HUD object.
 */
using UnityEngine;

public class HUDType : MonoBehaviour {

    public MiracleEnumType.StableType stableType;
}
