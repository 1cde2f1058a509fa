/*
 * On the first InitItem call, finds the seven child labels named "1" to "7"; a filled first slot
 * skips later lookups.
 */
using UnityEngine;

public class MiracleUIDailyNoticeItem : MonoBehaviour
{
    public UILabel[] labStr = new UILabel[7];
    public void InitItem()
    {
        if (null == labStr[0])
        {
            for (int i = 0; i < 7; i++)
            {
                labStr[i] = transform.Find((i + 1).ToString()).GetComponent<UILabel>();
            }
        }
    }
}
