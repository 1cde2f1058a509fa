/*
 * Edits the hero's Setting.pickSettingVal bit mask through eight toggles, each bound to one
 * ChouWu_Setting flag. Awake finds the toggles and the close button, Start hooks each toggle's
 * onChange to its own handler, and OnEnable copies the mask into the toggles. Each handler adds
 * its flag when the toggle is on and the flag is missing, and subtracts it when the toggle is off
 * and the flag is present. The class sends nothing itself: the mask stays on the shared Setting
 * object until other code saves it, as MiracleUISetting.Close does through SaveSettingValue.
 */
using UnityEngine;

public class MiracleUIPickSetting : MonoBehaviour
{

    private UIToggle m_whiteTog;
    private UIToggle m_greenTog;
    private UIToggle m_purpleTog;
    private UIToggle m_diamondTog;
    private UIToggle m_wingTog;
    private UIToggle m_drugsTog;
    private UIToggle m_moneyTog;
    private UIToggle m_otherTog;

    private GameObject m_close;

    /// <summary>
    /// Child paths are fixed: Option_01 to Option_08 map in order to White, Green, Purple, Diamond,
    /// Wing, Drugs, Money and Other. A renamed child makes FindChild return null, so its
    /// GetComponent call fails.
    /// </summary>
    public void Awake()
    {
        var trans = transform;
        m_whiteTog = trans.FindChild("Options/Option_01").GetComponent<UIToggle>();
        m_greenTog = trans.FindChild("Options/Option_02").GetComponent<UIToggle>();
        m_purpleTog = trans.FindChild("Options/Option_03").GetComponent<UIToggle>();
        m_diamondTog = trans.FindChild("Options/Option_04").GetComponent<UIToggle>();
        m_wingTog = trans.FindChild("Options/Option_05").GetComponent<UIToggle>();
        m_drugsTog = trans.FindChild("Options/Option_06").GetComponent<UIToggle>();
        m_moneyTog = trans.FindChild("Options/Option_07").GetComponent<UIToggle>();
        m_otherTog = trans.FindChild("Options/Option_08").GetComponent<UIToggle>();

        m_close = trans.FindChild("UI_PickUpBG/UI_BtnClosed").gameObject;
    }

    /// <summary>
    /// Handlers are added in Start, which Unity runs after the first OnEnable, so the first Init
    /// writes the toggle values before any handler is attached.
    /// </summary>
    public void Start()
    {
        m_whiteTog.onChange.Add(new EventDelegate(WhiteSetting));
        m_greenTog.onChange.Add(new EventDelegate(GreenSetting));
        m_purpleTog.onChange.Add(new EventDelegate(PurpleSetting));
        m_diamondTog.onChange.Add(new EventDelegate(DiamondSetting));
        m_wingTog.onChange.Add(new EventDelegate(WingSetting));
        m_drugsTog.onChange.Add(new EventDelegate(DrugsSetting));
        m_moneyTog.onChange.Add(new EventDelegate(MoneySetting));
        m_otherTog.onChange.Add(new EventDelegate(OtherSetting));

        UIEventListener.Get(m_close).onClick = Close;

    }

    void OnEnable()
    {
        Init();
    }

    /// <summary>
    /// A toggle turns on only when all bits of its flag are set in pickSettingVal. With a mask of 5
    /// and a flag of 4, 5 &amp; 4 is 4 and the toggle is on; with a flag of 2, 5 &amp; 2 is 0 and
    /// it is off. If writing a value runs a handler on a later enable, that handler finds the mask
    /// already matching and changes nothing.
    /// </summary>
    public void Init()
    {
        m_whiteTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.White) == (int)ChouWu_Setting.White;
        m_greenTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Green) == (int)ChouWu_Setting.Green;
        m_purpleTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Purple) == (int)ChouWu_Setting.Purple;
        m_diamondTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Diamond) == (int)ChouWu_Setting.Diamond;
        m_wingTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Wing) == (int)ChouWu_Setting.Wing;
        m_drugsTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Drugs) == (int)ChouWu_Setting.Drugs;
        m_moneyTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Money) == (int)ChouWu_Setting.Money;
        m_otherTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Other) == (int)ChouWu_Setting.Other;

    }

    /// <summary>
    /// Only hides the window; each toggle change was already written to pickSettingVal as it
    /// happened.
    /// </summary>
    public void Close(GameObject go)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Arithmetic stands in for bitwise set and clear. The add runs only when the flag is not fully
    /// present and the subtract only when it is, so repeated calls with the same toggle value leave
    /// the mask unchanged. If White were 2, a mask of 5 becomes 7 when the toggle turns on and goes
    /// back to 5 when it turns off.
    /// </summary>
    public void WhiteSetting()
    {
        if (m_whiteTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.White) != (int)ChouWu_Setting.White)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal 
                    = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal + (int)ChouWu_Setting.White;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.White) == (int)ChouWu_Setting.White)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal - (int)ChouWu_Setting.White;
            }
        }
    }

    /// <summary>
    /// Applies the same set or clear rule to the Green flag, driven by Option_02.
    /// </summary>
    public void GreenSetting()
    {
        if (m_greenTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Green) != (int)ChouWu_Setting.Green)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal + (int)ChouWu_Setting.Green;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Green) == (int)ChouWu_Setting.Green)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal - (int)ChouWu_Setting.Green;
            }
        }
    }

    /// <summary>
    /// Purple flag, driven by Option_03; the guard on the subtract stops a cleared flag from being
    /// subtracted again, which would disturb other bits.
    /// </summary>
    public void PurpleSetting()
    {
        if (m_purpleTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Purple) != (int)ChouWu_Setting.Purple)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal + (int)ChouWu_Setting.Purple;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Purple) == (int)ChouWu_Setting.Purple)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal - (int)ChouWu_Setting.Purple;
            }
        }
    }

    /// <summary>
    /// Diamond flag, driven by Option_04.
    /// </summary>
    public void DiamondSetting()
    {
        if (m_diamondTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Diamond) != (int)ChouWu_Setting.Diamond)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal + (int)ChouWu_Setting.Diamond;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Diamond) == (int)ChouWu_Setting.Diamond)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal - (int)ChouWu_Setting.Diamond;
            }
        }
    }

    /// <summary>
    /// Wing flag, driven by Option_05; the toggle's current value, not the direction of the change,
    /// decides between set and clear.
    /// </summary>
    public void WingSetting()
    {
        if (m_wingTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Wing) != (int)ChouWu_Setting.Wing)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal + (int)ChouWu_Setting.Wing;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Wing) == (int)ChouWu_Setting.Wing)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal - (int)ChouWu_Setting.Wing;
            }
        }
    }

    /// <summary>
    /// Drugs flag, driven by Option_06.
    /// </summary>
    public void DrugsSetting()
    {
        if (m_drugsTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Drugs) != (int)ChouWu_Setting.Drugs)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal + (int)ChouWu_Setting.Drugs;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Drugs) == (int)ChouWu_Setting.Drugs)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal - (int)ChouWu_Setting.Drugs;
            }
        }
    }

    /// <summary>
    /// Money flag, driven by Option_07.
    /// </summary>
    public void MoneySetting()
    {
        if (m_moneyTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Money) != (int)ChouWu_Setting.Money)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal + (int)ChouWu_Setting.Money;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Money) == (int)ChouWu_Setting.Money)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal - (int)ChouWu_Setting.Money;
            }
        }
    }

    /// <summary>
    /// Other flag, driven by Option_08; like the rest, it writes straight into the shared Setting
    /// object, so any code reading pickSettingVal sees the change at once.
    /// </summary>
    public void OtherSetting()
    {
        if (m_otherTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Other) != (int)ChouWu_Setting.Other)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal + (int)ChouWu_Setting.Other;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & (int)ChouWu_Setting.Other) == (int)ChouWu_Setting.Other)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal - (int)ChouWu_Setting.Other;
            }
        }
    }
}
