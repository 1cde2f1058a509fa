/*
 * Holds a leader id and an instance info id, set together through Data2Message.
 */
using UnityEngine;

public class MiracleTeamInstance {

	///副本room.
	public ulong leaderId;


	///副本id.
	public int infoId;

	public MiracleTeamInstance Data2Message(ulong leaderId ,int infoId){
		this.leaderId = leaderId;
		this.infoId = infoId;

		return this;
	}
}
