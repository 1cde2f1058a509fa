/*
 * Handles a click on a pet link in chat. When datas holds more than four entries, the entry at key
 * 4 is handled as a trade record. Otherwise the preview panel opens and shows the pet from datas
 * and m_petId.
 */
using System.Collections.Generic;
using UnityEngine;
public class MiracleUIFriendChatBindPet : MonoBehaviour {

    public int m_petId;
    public int m_idx;
    public Dictionary<int, List<string>> datas;

    public void OnClick()
    {
        if(datas.Values.Count > 4)
        {
            // Index 0 holds the trade id and index 1 a result code. Only code 1 sends the market
            // request and closes chat; any other code just returns.
            List<string> list = datas[4];
            int markeResult = int.Parse(list[1]);
            ulong tradeId = ulong.Parse(list[0]);
            switch (markeResult)
            {
                case 1:
                    Singleton<MiracleTradeData>.Instance.SendMarkeDirectlyList(tradeId);
                    MiracleChatPanel.Instance.CloseChat(null);
                    break;
            }
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIPreview>(MiracleEnumType.UIType.UIPreview, Vector3.zero, OpenPetInfo);
    }

    public void OpenPetInfo(MiracleUIPreview preview)
    {
        preview.OpenPet(datas, m_petId);
    }



}
