// Stand-in of Fast Shadows (blob shadow plug-in): a simple shadow under its object; it holds its values.
using UnityEngine;

public class FS_ShadowSimple : MonoBehaviour
{
	public float girth;
	public float shadowHoverHeight;
	public Material shadowMaterial;
}
