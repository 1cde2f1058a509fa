using UnityEngine;

/// <summary>
/// The edit bar of the chat panel (MiracleChatManager.chatEditBar; nothing sets or reads it yet).
/// </summary>
public class ChatEditBar : MonoBehaviour
{
}
