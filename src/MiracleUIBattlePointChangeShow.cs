/*
 * Shows a combat power change as an animated number on a UIPanel. Changes queued in changelists
 * are shown one at a time: ShowText splits each value into digits, and AnimShow counts a positive
 * change up digit by digit, then fades the panel and closes it through the UI manager.
 * Non-positive changes hide the panel instead of counting. Reset runs before each display and on
 * disable, so a new display replaces the one in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗力变化UI
/// </summary>
public class MiracleUIBattlePointChangeShow : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static MiracleUIBattlePointChangeShow Instance;
    private UILabel m_BattlePointShow;
    private UILabel m_Battleadd;
    private string add = "";
    public bool isshow;
    /// <summary>
    /// Pending changes, read and removed from index 0 so they play in the order they were added.
    /// </summary>
    public List<int> changelists = new List<int>();
    private UIPanel m_panel;
    private float fade = 1;
    private GameObject particleParent;
    private GameObject particle;
    /// <summary>
    /// True from Anim until ShowText's Reset clears it, so only one one-second delay runs at a
    /// time.
    /// </summary>
    private bool animPending;

    public void Awake()
    {
        Instance = this;
        Init();
    }

    public void Init()
    {
        m_panel = gameObject.GetComponent<UIPanel>();
        m_BattlePointShow = transform.Find("battlaepointLabel").GetComponent<UILabel>();
        m_Battleadd = transform.Find("Add").GetComponent<UILabel>();
        particleParent = transform.Find("Fx_UI_zhanli_up").gameObject;

        // The particle arrives through the callback; until then particle stays null and the null
        // checks below skip the effect.
        Singleton<ToolHelper>.Instance.CreatParticle("UI_effect/Fx_UI_zhanli_up/Fx_UI_zhanli_up1", particleParent.transform, Vector3.zero, 4, false,
            (p) =>
            {
                particle = p;
                p.SetActive(false);
            });   
    }

    public void Start()
    {

    }

    public void OnDisable()
    {
        Reset();
        isshow = false;
    }


    public void Anim()
    {
        if (m_panel)
            m_panel.alpha = 1f;
        // While a delayed display is waiting, the change stays queued and is shown after it.
        if (animPending)
            return;
        animPending = true;
        // Expects at least one queued entry; the first is taken and removed before the delayed
        // display starts.
        StartCoroutine(AnimAgain(changelists[0]));
        changelists.RemoveAt(0);
    }

    public IEnumerator AnimAgain(int change)
    {
        yield return new WaitForSeconds(1f);
        ShowText(change);
    }

    public void ShowText(int change)
    {
        Reset();

        if (particle != null)
        {
            // Turning the particle off and on again re-enables it from an inactive state on every
            // display.
            particle.SetActive(false);
            particle.SetActive(true);
        }

        isshow = true;
        m_BattlePointShow.text = change.ToString();

        var lists = new List<string>();
        // For 305, lists becomes 3,0,5 and add is "+". For -42, the minus sign goes into add and
        // index 0 is skipped, giving 4,2. For zero, lists stays empty.
        for (int i = 0; i < change.ToString().Length; i++)
        {
            if (change > 0)
            {
                add = "+";
                lists.Add(change.ToString()[i].ToString());
            }
            else
            {
                add = change.ToString()[0].ToString();
                if (i > 0)
                    lists.Add(change.ToString()[i].ToString());
            }
        }
        if (change > 0)
        {
            m_Battleadd.text = add;
        }
        else
        {
            // Only a positive change gets a sign in m_Battleadd; a negative sign is never shown
            // there.
            m_Battleadd.text = "";
        }
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        StartCoroutine(AnimShow(lists, change > 0));
    }

    public void Reset()
    {
        StopAllCoroutines();
        animPending = false;
        if (m_panel)
            m_panel.alpha = 1f;
        m_BattlePointShow.text = "";
        CancelInvoke("SetFadeTo");
        if (particle != null)
        {
            particle.SetActive(false);
        }
    }
    public IEnumerator AnimShow(List<string> lists, bool isadd)
    {
        var temp = 0;
        var t = 1;
        var yu = 0;
        if (isadd && lists.Count > 0)
        {
            // Counts from the last digit upward, with t as that digit's place value and yu as the
            // total so far. For 305 the label shows 1–5, then the 0 digit adds nothing so yu stays
            // 5, then 105, 205, 305, with 0.05 seconds per step.
            for (var i = lists.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < int.Parse(lists[i]); j++)
                {
                    temp = (j + 1) * t + yu;
                    m_BattlePointShow.text = temp.ToString();
                    yield return new WaitForSeconds(0.05f);
                }
                yu = temp;
                t *= 10;
            }
        }
        else if (m_panel != null)
        {
            m_panel.alpha = 0f;
        }
        
        isshow = false;
        // A queued change plays next after a 0.2 second blank pause, and the close sequence is
        // skipped.
        if (changelists != null && changelists.Count > 0)
        {
            m_BattlePointShow.text = "";
            yield return new WaitForSeconds(0.2f);
            if (m_panel != null)
            {
                m_panel.alpha = 1f;
            }
            var change = changelists[0];
            changelists.RemoveAt(0);
            ShowText(change);
        }
        else
        {
            if (isadd)
            {
                if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UIHead != null)
                {
                    MiracleGameManager.Instance.GameUI.m_UIHead.PointShow(lists);
                }
                yield return new WaitForSeconds(2);
                fade = 1;
                // Lowers alpha by 0.1 every 0.2 seconds during the next two-second wait.
                InvokeRepeating("SetFadeTo", 0f, 0.2f);
                yield return new WaitForSeconds(2);
                m_BattlePointShow.text = "";
                CancelInvoke("SetFadeTo");
                MiracleUIManager.Instance.ClosePowerBattleAdd();
            }
            else
            {
                if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UIHead != null)
                {
                    MiracleGameManager.Instance.GameUI.m_UIHead.PointShow(lists);
                }
                MiracleUIManager.Instance.ClosePowerBattleAdd();
            }
            
        }
    }


    public void SetFadeTo()
    {
        fade -= 0.1f;
        if (m_panel != null)
            m_panel.alpha = fade;

    }

    public void OnLevelWasLoaded()
    {
        // Deactivating the object triggers OnDisable, which resets the display and clears isshow.
        gameObject.SetActive(false);
    }
}
