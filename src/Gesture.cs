using UnityEngine;

/// <summary>
/// Touch-gesture input of the click-move mode (on while the joystick is off): it holds the gesture
/// skill panel and its four skill buttons, which MiracleUIGestureSkill binds. Made on first use
/// when no scene object carries it.
/// </summary>
public class Gesture : MonoBehaviour
{
    private static Gesture instance;

    public static Gesture Instance
    {
        get
        {
            if (null == instance)
            {
                GameObject go = new GameObject("Gesture");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<Gesture>();
            }
            return instance;
        }
    }

    public MiracleUIGestureSkill uiGestureSkill;
    public GameObject[] skillBtnObjs = new GameObject[4];

    public void Awake()
    {
        if (null == instance)
        {
            instance = this;
        }
    }

    public void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
