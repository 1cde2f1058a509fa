// Stand-in of Dynamic Bone (bone physics plug-in): a collider bound to a bone; it holds its values.
using UnityEngine;

public class DynamicBoneCollider : MonoBehaviour
{
	public Transform m_Bone;
}
