/// <summary>
/// buff instance infomation
/// </summary>
public class BuffInstInfo
{
    public CBuffData buffData;  //内容服数据
    public BuffInfo buffInfo; //客户端数据
    public float interval;
    public float elapsedTime;   //流逝的时间
    public float elapsedTimeSinceActivation;

    /// <summary>
    /// Looks up the client-side buff config by the server data's buffId, takes interval from its
    /// intervalTime, and starts both elapsed-time counters at zero.
    /// </summary>
    public BuffInstInfo(CBuffData data)
    {
        buffData = data;
        buffInfo = InfoMgr<BuffInfo>.Instance.GetInfo(data.buffId);
        interval = buffInfo.intervalTime;
        elapsedTime = 0f;
        elapsedTimeSinceActivation = 0f;
    }
}
