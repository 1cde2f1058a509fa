/*
 * Pairs a Proto.FriendChat message with a flag for whether it has been read.
 */
using UnityEngine;
public class MiracleUIFriendChatInfo_  {

    public bool isRead;
    public Proto.FriendChat m_FriendChat;
}
