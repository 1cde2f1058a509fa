using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Emotion board of the world chat (m_NomalChat, EmotionBoard under the chat panel) and of the
/// friend chat (EmotionBoard under the social panel's MessageManager). It lists one UIFace cell per
/// EmotionInfo row; a click writes the emotion's showtex into the chat input and keeps its id in the
/// chat's emid, which the send replaces by the regular text.
/// </summary>
public class MiracleUIMsgBoard : MonoBehaviour
{
    public MiracleChatPanel m_NomalChat = null;
    public MiracleUIFriendManager m_FriendManager = null;
    private UIGrid m_grid = null;
    private bool init = false;
    private bool faceInit = false;

    public void Init()
    {
        if (init)
            return;
        init = true;
        m_grid = transform.FindChild("Grid").GetComponent<UIGrid>();
        if (null == m_NomalChat)
        {
            m_FriendManager = GetComponentInParent<MiracleUIFriendManager>();
        }
    }

    public void OnEnable()
    {
        Init();
        InitFaces();
    }

    void InitFaces()
    {
        if (faceInit)
            return;
        faceInit = true;
        MiracleResourceManager.Instance.LoadUIAssetBundle("UIFace", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
        {
            GameObject prefab = asset as GameObject;
            List<EmotionInfo> infos = new List<EmotionInfo>(InfoMgr<EmotionInfo>.Instance.InfoDic.Values);
            infos.Sort((a, b) => a.id.CompareTo(b.id));
            for (int i = 0; i < infos.Count; i++)
            {
                GameObject go = NGUITools.AddChild(m_grid.gameObject, prefab);
                go.name = infos[i].id.ToString();
                Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEmotion>(go).SetEmotion(infos[i].id, infos[i].icon);
                UIEventListener.Get(go).onClick = OnClickFace;
            }
            m_grid.Reposition();
        });
    }

    void OnClickFace(GameObject go)
    {
        MiracleUIEmotion emotion = go.GetComponent<MiracleUIEmotion>();
        EmotionInfo info = InfoMgr<EmotionInfo>.Instance.GetInfo(emotion.m_id);
        if (null == info)
            return;
        UIInput input = null;
        List<int> emid = null;
        if (null != m_NomalChat)
        {
            input = m_NomalChat.input;
            emid = m_NomalChat.emid;
        }
        else if (null != m_FriendManager)
        {
            MiracleUIFriendChat friendChat = m_FriendManager.GetComponentInChildren<MiracleUIFriendChat>();
            if (null != friendChat)
            {
                input = friendChat.input;
                emid = friendChat.emid;
            }
        }
        if (null == input)
            return;
        input.value = input.value + info.showtex;
        emid.Add(info.id);
    }

    /// <summary>
    /// Slides the board away and gives the chat back its place.
    /// </summary>
    public void HideBoard(GameObject go)
    {
        Init();
        if (null != m_NomalChat)
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, -500, 0), "islocal", true, "time", 0.3f));
            m_NomalChat.HideEmotionPanel();
        }
        else if (null != m_FriendManager)
        {
            m_FriendManager.HideEmotionPanel();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the board when the social page changes.
    /// </summary>
    public void CloseUIFace()
    {
        if (gameObject.activeSelf)
        {
            HideBoard(null);
        }
    }

    /// <summary>
    /// Closes the board when the social panel closes.
    /// </summary>
    public void CloseUISociality()
    {
        CloseUIFace();
    }
}
