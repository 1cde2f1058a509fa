/*
 * One selectable line entry in a list of sibling entries: clicking it lights its Mark_Bright,
 * clears the marker on its siblings and reports selectLine through the static OnSublineItemClick.
 */
using System;
using UnityEngine;


public class SubLineItem : MonoBehaviour
{
    public GameObject  Mark_Bright;
    public UILabel lab_Server;
    public UILabel lab_Line;

    private bool isSelected = false;

    /// <summary>
    /// Because it is static, one handler hears clicks from all entries.
    /// </summary>
    public static Action<int> OnSublineItemClick;
    public int selectLine;

    public void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnSubLineBtnClick;
    }

    public void OnEnable()
    {
        if (this.transform.parent.childCount >= Singleton<MiracleHero>.Instance.OnLineHeroRole.line)
            Invoke("SetLineItemSeleced", 0.02f);
    }

    public void OnSubLineBtnClick(GameObject go)
    {
        ResetFlag();
        Mark_Bright.SetActive(true);
        if(OnSublineItemClick != null)
            OnSublineItemClick(selectLine);
    }

    public void ResetFlag()
    {
        // Every sibling must carry a SubLineItem.
        foreach (Transform trans in this.transform.parent)
            trans.GetComponent<SubLineItem>().Mark_Bright.SetActive(false);
    }

    public void SetInfo(string line ,string serverName = "")
    {
        // SetInfo rebinds these fields by child name, replacing any references assigned in the
        // Inspector.
        Mark_Bright = this.transform.FindChild("Mark_Bright").gameObject;
        lab_Server = this.transform.FindChild("Label_Sever").GetComponent<UILabel>();
        lab_Line = this.transform.FindChild("Label_Line").GetComponent<UILabel>();

        lab_Server.text = serverName;
        lab_Line.text = line;
    }

    public void SetLineItemSeleced()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.line - 1 == this.transform.GetSiblingIndex())
            OnSubLineBtnClick(null);
    }
}
