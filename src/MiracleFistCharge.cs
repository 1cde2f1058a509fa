/*
 * Holds a received flag and a count, set together by Data2Message, which returns this.
 */
using Proto;

public class MiracleFistCharge
{
	public MiracleFistCharge Data2Message(bool isReceiveFist, uint changeNum)
	{
		this.isReceiveFist = isReceiveFist;
		this.changeNum = changeNum;
		return this;
	}

	public bool isReceiveFist;

	public uint changeNum;
}
