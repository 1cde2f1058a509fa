/*
 * Pairs an instance info id with its reward flag.
 */
using UnityEngine;

public class MiracleRewardMode {
	public bool reward;
	public int infoid;

	public MiracleRewardMode Data2Message(int infoid ,bool reward){
		this.infoid = infoid;
		this.reward = reward;

		return this;
	}
}
