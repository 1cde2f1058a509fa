// Stand-in of NGUI: UIWidgetContainer, the base of the scripts that hold and arrange widgets.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
