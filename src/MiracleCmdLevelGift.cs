/*
 * Declares two event types, each holding a List<int> exactly as its constructor receives it, with
 * no copy made.
 */
using System.Collections.Generic;
using Proto;

public class MiracleCmdLevelGiftDataNtfEvt
{
    public List<int> list;
    public MiracleCmdLevelGiftDataNtfEvt(List<int> list)
    {
        this.list = list;
    }
}
public class MiracleCmdLevelGiftGetResEvt
{
    public List<int> list;
    public MiracleCmdLevelGiftGetResEvt(List<int> list)
    {
        this.list = list;
    }
}
