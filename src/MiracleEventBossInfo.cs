/*
 * Holds a damage amount and its rank, set through Data2Message.
 */
using UnityEngine;

public class MiracleEventBossInfo {
	public uint dmg;
	public uint dmgRank;

	public MiracleEventBossInfo Data2Message(uint dmg ,uint dmgRank){
		this.dmg = dmg;
		this.dmgRank = dmgRank;

		return this;
	}
}
