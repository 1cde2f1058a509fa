/*
 * Declares an empty MonoBehaviour that holds no state and defines no behavior.
 */
using UnityEngine;
using Proto;

public class MiracleUIEquipStrengthManager : MonoBehaviour
{

   
}
