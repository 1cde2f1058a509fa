/*
 * Holds sign-in state. Data2Message sets four fields and stores the caller's list reference;
 * lastUpdateTime starts at DateTime.MinValue and is not set there.
 */
using System;
using System.Collections.Generic;
using Proto;

public class MiracleSignMessage
{
	public MiracleSignMessage Data2Message(uint extraTimes, uint signTime, uint signTimes, List<SignItem> data)
	{
		this.extraTimes = extraTimes;
		this.signTime = signTime;
		this.signTimes = signTimes;
		this.data = data;
		return this;
	}

	public uint extraTimes;

	public uint signTime;

	public uint signTimes;

	public List<SignItem> data = new List<SignItem>();

	public DateTime lastUpdateTime = DateTime.MinValue;
}
