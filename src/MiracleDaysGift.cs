/*
 * Holds seven-day gift claim data. Both Data2Message overloads fill the fields and return this;
 * the two-argument one leaves openTime as it was.
 */
using Proto;

public class MiracleDaysGift
{
	/// <summary>
	/// Reads the singleton's DaysGiftInfo, not this instance. It returns true while there are fewer
	/// than 7 claims, and after that only on the server day of the last claim: last claim on day
	/// 500 is open on day 500 and closed on day 501.
	/// </summary>
	public bool IsOpen()
	{
		if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo == null)
		{
			return false;
		}
		if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes < 7u)
		{
			return true;
		}
		uint today = Singleton<MiracleTime>.Instance.CurServerTime / 86400u;
		uint claimDay = Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTime / 86400u;
		return today == claimDay;
	}

	public MiracleDaysGift Data2Message(uint receivedTime, uint receivedTimes, uint openTime)
	{
		this.openTime = openTime;
		this.receivedTime = receivedTime;
		this.receivedTimes = receivedTimes;
		return this;
	}

	public MiracleDaysGift Data2Message(uint receivedTime, uint receivedTimes)
	{
		this.receivedTime = receivedTime;
		this.receivedTimes = receivedTimes;
		return this;
	}

	public uint openTime;

	public uint receivedTime;

	public uint receivedTimes;
}
