/*
 * An empty MonoBehaviour whose only member is an empty constructor.
 */
using UnityEngine;

public class MiracleUIEquipRefinAttrInfo : MonoBehaviour
{


    public MiracleUIEquipRefinAttrInfo()
    {
    }


}
