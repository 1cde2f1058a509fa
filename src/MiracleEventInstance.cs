/*
 * Holds one instance's progress record: pass count and last pass time, reward flag, score,
 * vipDoule, evaluation and reward items. Data2MiracleMessage fills it and returns the same object
 * for chaining.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;

public class MiracleEventInstance {
	public int id;
	public uint lastPassTime;
	public int passTimes;
	public bool reward;
	public int score;
	public bool vipDoule;
	public uint winflag;
	public int wave;
	public int evaluation;
	public List<ActivityRewardItem> rewarditem = new List<ActivityRewardItem>();

	public MiracleEventInstance Data2MiracleMessage(int id ,uint lastPassTime ,int passTimes ,bool reward ,int score ,bool vipDoule,int evaluation, List<ActivityRewardItem> list){
		this.id = id;
		this.lastPassTime = lastPassTime;
		this.passTimes = passTimes;
		this.reward = reward;
		this.score= score;
		this.vipDoule = vipDoule;
		this.evaluation= evaluation;

		// Stores the caller's list reference, replacing the initial empty list.
		rewarditem = list;
		return this;
	}
}
