/*
 * Shows a head icon for a player in the scene. SetData shows it for one role, and clicking the
 * icon opens the interaction panel for that role. The icon hides on a click that misses the UI, on
 * the global hide event, or on a hide event for its own role. Event subscriptions follow the
 * enabled state, so a hidden icon receives no events.
 */
using UnityEngine;


public class MiracleUIPlayerHeadShow : MonoBehaviour
{
    public UISprite m_HeadIcon;

    private ulong _roleId;

    private bool _init;

    public void OnEnable()
    {
        MiracleEventSystem.HidePlayerHeadShowEvent += OnHidePlayerHeadShow;
        MiracleEventSystem.ImmediateHideInteractionUIEvent += ImmediateHidePlayerHeadShowEvent;
    }

    public void OnDisable()
    {
        MiracleEventSystem.HidePlayerHeadShowEvent -= OnHidePlayerHeadShow;
        MiracleEventSystem.ImmediateHideInteractionUIEvent -= ImmediateHidePlayerHeadShowEvent;
    }

    public void LateUpdate()
    {
        // A left click that NGUI's raycast does not hit counts as a click in the world and hides
        // the icon.
        if (Input.GetMouseButtonDown(0))
        {
            if (UICamera.Raycast(Input.mousePosition))
            {
                return;
            }

            ImmediateHidePlayerHeadShowEvent();
        }
    }

    public void Init()
    {
        // Runs once; SetData calls it after activation, so the icon is looked up and its click
        // wired on first use.
        if (_init)
        {
            return;
        }
        _init = true;
        m_HeadIcon = transform.FindChild("HeadIcon").GetComponent<UISprite>();
        UIEventListener.Get(m_HeadIcon.gameObject).onClick = HeadIcon_Event;
    }

    public void HeadIcon_Event(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUINeuInteraction>(MiracleEnumType.UIType.UINeuInteraction,
            new Vector3(117f, 0, 0), delegate(MiracleUINeuInteraction interaction)
            {
                // The icon is hidden only after the panel has been shown, inside the show
                // callback.
                interaction.SetData(_roleId, EnterInteractionUIType.From_Scene);
                ImmediateHidePlayerHeadShowEvent();
            });
    }


    /// <summary>
    /// 设置需要显示的数据
    /// </summary>
    public void SetData(ulong roleId, int headIcomID)
    {
        // Activating first triggers OnEnable, so the hide events are subscribed before the data is
        // set.
        this.gameObject.SetActive(true);
        Init();
        _roleId = roleId;

        m_HeadIcon.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(headIcomID);
    }

    public void OnHidePlayerHeadShow(ulong roleId)
    {
        // Hides only when the event's role matches the role currently shown.
        if (roleId != _roleId)
        {
            return;
        }
        ImmediateHidePlayerHeadShowEvent();
    }

    public void ImmediateHidePlayerHeadShowEvent()
    {
        gameObject.SetActive(false);
    }
}
