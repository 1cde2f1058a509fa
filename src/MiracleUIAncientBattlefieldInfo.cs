/*
 * Shows a countdown of the hero's remaining battle-instance time. An absolute end time is fixed
 * from the server clock on each enable.
 */
using UnityEngine;

public class MiracleUIAncientBattlefieldInfo : MonoBehaviour
{
    public UILabel Label_Num;

    public uint battleInstanceLeftEndTime = 0;

    public void Awake()
    {
        Label_Num = transform.FindChild("left/Num").GetComponent<UILabel>();
    }

    public void OnEnable()
    {
        battleInstanceLeftEndTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime + Singleton<MiracleTime>.Instance.CurServerTime;
    }

    public void Update()
    {
        // The label refreshes every fifth frame. With end 1000 and now 990, 10 goes to the
        // formatter. Past the end, the wrapped unsigned difference casts to a negative int and is
        // clamped to 0.
        if (Time.frameCount % 5 == 0)
        {
            int lefttime = (int)(battleInstanceLeftEndTime - Singleton<MiracleTime>.Instance.CurServerTime);
            if (lefttime < 0)
                lefttime = 0;
            Label_Num.text = Singleton<ToolHelper>.Instance.ConvertToTimeHour(lefttime);
        }
    }
}
