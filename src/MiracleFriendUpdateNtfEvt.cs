/*
 * Event wrapping the FriendData given to its constructor in the public field data.
 */
using Net;
using Proto;
using ProtoBuf;
using ProtoBuf.Meta;
using WellFired;

public class MiracleFriendUpdateNtfEvt
{
    public MiracleFriendUpdateNtfEvt(FriendData data)
    {
        this.data = data;
    }
    public FriendData data;
}
