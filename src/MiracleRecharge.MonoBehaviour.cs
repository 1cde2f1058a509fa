/*
 * Runs the recharge screen's enable and disable steps. Enabling records the parent panel's depth,
 * sets the VIP tips marker and subscribes to its notification, and hides the arena UI half a
 * second later. Disabling puts back the depth and any render queues that ChangeDepth changed, then
 * unsubscribes.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public partial class MiracleRecharge : MonoBehaviour
{
    private List<MiracleRechargeItem> ItemList = new List<MiracleRechargeItem>();

    public void OnEnable()
    {
        StartCoroutine(WaitLoadUI());
        panel = transform.parent.GetComponent<UIPanel>();
        oldDepth = transform.parent.GetComponent<UIPanel>().depth;
        // Called once with nulls so the marker matches the current flag list before any
        // notification arrives.
        OnCmdVipTipsNtfEvt(null, null);
        MiracleEventCenter.Instance.Register<MiracleCmdVipTipsNtfEvt>(OnCmdVipTipsNtfEvt);
    }

    public void OnDisable()
    {
        if (panel != null)
        {
            panel.depth = oldDepth;
        }
        if (scrollPanel != null)
        {
            scrollPanel.depth = panel.depth + 1;
        }

        if (panel.renderQueue == UIPanel.RenderQueue.StartAt)
        {
            panel.renderQueue = UIPanel.RenderQueue.Automatic;
            panel.startingRenderQueue = m_p_renderQ;
        }
        if (scrollPanel.renderQueue == UIPanel.RenderQueue.StartAt)
        {
            scrollPanel.renderQueue = UIPanel.RenderQueue.Automatic;
            scrollPanel.startingRenderQueue = m_s_renderQ;
        }
        MiracleEventCenter.Instance.Unregister<MiracleCmdVipTipsNtfEvt>(OnCmdVipTipsNtfEvt);
    }

    public void OnBack()
    {
        RefreshRechargeItem();
    }

    IEnumerator WaitLoadUI()
    {
        yield return new WaitForSeconds(0.5f);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIArena);
    }
}
