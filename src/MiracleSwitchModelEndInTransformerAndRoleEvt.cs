/*
 * Plain data object pairing an unsigned 64-bit RoleId with the IsModelTransformer flag.
 */
using UnityEngine;

public class MiracleSwitchModelEndInTransformerAndRoleEvt {

    public ulong RoleId;
    public bool IsModelTransformer;
}
