/*
 * Clicking the label opens the prompt box panel at the origin and, once shown, fills it with a
 * fixed centred message whose first action calls LoadPlayerInfo.
 */
using System;
using UnityEngine;

public class MiracleChatLabelClick : MonoBehaviour
{
    public void OnClick()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
        {
            string content = "暂未开通";
            box.ShowBox(content,
                        new Action(LoadPlayerInfo), //查看信息
                        null, true, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
        });
    }

    public void LoadPlayerInfo()
    {
    }
}
