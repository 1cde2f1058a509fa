/*
 * Animates an emotion icon by alternating its sprite between the icon name plus "_01" and plus
 * "_02" every 0.2 seconds of real time. SetEmotion picks the two frames and finds the Icon child
 * when no sprite was assigned; FixedUpdate does the flipping.
 */
using UnityEngine;

public class MiracleUIEmotion : MonoBehaviour {

    public int m_id = 0;

    public UISprite m_SprIcon;

    private string icon_01 = "";
    private string icon_02 = "";

    public void SetEmotion(int id, string icon)
    {
        if(null == m_SprIcon)
        {
            m_SprIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        }
        m_id = id;
        icon_01 = icon + "_01";
        icon_02 = icon + "_02";
        m_SprIcon.spriteName = icon_01;
        flag = false;
    }

    private float lasttime = 0;
    private bool flag = true;
    public void FixedUpdate()
    {
        // Elapsed real time sets the pace, but the check only runs as often as FixedUpdate is
        // called.
        if(Time.realtimeSinceStartup - lasttime > 0.2f)
        {
            lasttime = Time.realtimeSinceStartup;
            flag = !flag;
            if (flag)
            {
                m_SprIcon.spriteName = icon_01;
            }
            else
            {
                m_SprIcon.spriteName = icon_02;
            }
        }
    }
}
