/*
 * Client-side records built from server MapMonster messages: a base monster with position, health,
 * shield and ownership data, and summon and bullet subclasses that add facing and timer fields.
 * Each Data2 method copies fields from the message, converts the server position into a client
 * Vector3 at height 0, and returns the same instance so calls can be chained. Health writes go
 * through the CurHp setter, which holds back amounts that would exceed MaxHp in a queue and adds
 * them back later.
 */
using UnityEngine;
using System.Collections;
using Proto;
using System.Collections.Generic;

public class MiracleMonster
{
	public int confId;
	public uint monsterId;
	public Vector3 postion;
	public int level;
	private int maxHp;
	public MapArenaData mapArenaData;
	public MapMercenaryOwner mercenaryOwner;
	public bool isDisSelect;
	public ulong ownId;
	public int camp;
	public int staticState;
	public uint life;
	public ulong uid;
	public string belongGuildName;
	public uint guildercenaryflag;

	private int curHp;
	/// <summary>
	/// FIFO of health amounts that arrived while the value would exceed maxHp. Each amount is
	/// released whole, oldest first, once there is room for it.
	/// </summary>
	private Queue<int> stackHp = new Queue<int>();

	public int MaxHp {
		set {
			maxHp = value;
		}
		get {
			return maxHp;
		}
	}

	public int CurHp {
		get {
			return curHp;
		}
		set {

			// Example: maxHp 100, curHp 90, set 120, so 30 is queued and health stays 90. A later
			// set of 60 leaves a gap of 40, which fits the queued 30, so health becomes 90.
			if (value > maxHp) {

				stackHp.Enqueue(value - curHp);

				value = curHp;
			}

			else if (maxHp > value && stackHp.Count > 0 && maxHp - value >= stackHp.Peek()) {
				value += stackHp.Dequeue();
			}

			// Negative values clamp to zero, so isMonsterDie (curHp == 0) is also true after
			// overkill.
			if (value < 0) {
				value = 0;
			}

			curHp = value;
		}
	}

	public int maxShield;
	public int MaxShield {
		get {
			return maxShield;
		}
		set {
			maxShield = value;
		}
	}

	private int curShield;
	public int CurShield {
		get {
			return curShield;
		}
		set {
			curShield = value;
		}
	}

	public bool isMonsterDie {
		get {
			return curHp == 0;
		}
		private set {
		}
	}

	public float angle;
	public int speed;
	public bool god;

	public MiracleMonster Data2MiracleMonster(MapMonster mapMonster)
	{
		confId = (int)mapMonster.confId;
		monsterId = mapMonster.monsterId;
		Vector2 v = Singleton<ToolHelper>.Instance.Server2ClientLocation(
			new Vector2(mapMonster.posX, mapMonster.posY));
		// Server X/Y become client X/Z, and height is 0.
		postion = new Vector3(v.x, 0, v.y);
		// Writes the backing field directly, so the CurHp overflow logic does not run. The queue
		// is cleared so that amounts left from earlier updates are not added to the new value.
		curHp = (int)mapMonster.currhp;
		stackHp.Clear();
		maxHp = (int)mapMonster.maxHp;
		angle = mapMonster.angle;
		speed = mapMonster.moveSpeedPer;
		
		god = mapMonster.gold;
		level = mapMonster.level;
		isDisSelect = mapMonster.disableSelect;
		mapArenaData = mapMonster.mapArenaData;
		mercenaryOwner = mapMonster.mercenaryOwner;
		ownId = mapMonster.ownerId;
		camp = mapMonster.camp;
		staticState = mapMonster.staticState;
		life = mapMonster.life;

		uid = mapMonster.uid;
		belongGuildName = Singleton<ToolHelper>.Instance.ConvertByteToString(mapMonster.belongGuildName);

		MaxShield = (int)mapMonster.maxShield;
		CurShield = (int)mapMonster.curShield;
		guildercenaryflag = mapMonster.guildercenaryflag;

		return this;
	}

	
}


public class MiracleSummon : MiracleMonster
{
	public float rotationY;			// 召唤物角度
	public float touchTime;			// 持续的时间长短(因为需要严格的时间循环序列, 因此这里时间长短是指持续时间的长短)
	public bool hasTouch;			//  该召唤物是有发起器的召唤物, 而并不是像 牧师召治疗陷阱, 射手的气体 这样的召唤物
	public bool hasTrigger;			// 是否是触发技能
	public float lastTime;
			
	/// <summary>
	/// Fills only identity, position, facing and owner, so health and shield keep their defaults.
	/// The two flags are only set true here and are not cleared when a time is absent.
	/// </summary>
	public MiracleSummon Data2MiracleSummon(MapMonster mapMonster)
	{
		confId = (int)mapMonster.confId;
		monsterId = mapMonster.monsterId;
		Vector2 v = Singleton<ToolHelper>.Instance.Server2ClientLocation(
			new Vector2(mapMonster.posX, mapMonster.posY));
		postion = new Vector3(v.x, 0, v.y);
		rotationY = mapMonster.angle;
		ownId = mapMonster.ownerId;

		if (mapMonster.touchTimeSpecified) {	// 到时间判断是哪一种类型的召唤物,是有发起之类的
			// Server times are in milliseconds, and multiplying by 0.001 gives seconds: 2500
			// becomes 2.5.
			touchTime = mapMonster.touchTime * 0.001f;
			hasTouch = true;
		}

		if (mapMonster.lastAttackTimeSpecified) {
			lastTime = mapMonster.lastAttackTime * 0.001f;
			hasTrigger = true;
		}

		return this;
	}

	/// <summary>
	/// Refreshes only the two timers from a later message. A timer absent from the message keeps
	/// its previous value.
	/// </summary>
	public MiracleSummon UpdateMiracleSummon(MapMonster mapMonster)
	{
		if (mapMonster.touchTimeSpecified) {
			touchTime = mapMonster.touchTime * 0.001f;
			hasTouch = true;
		}
		if (mapMonster.lastAttackTimeSpecified) {
			lastTime = mapMonster.lastAttackTime * 0.001f;
			hasTrigger = true;
		}

		return this;
	}
}

public class MiracleBullet : MiracleMonster
{
	public float rotationY;	// 子弹的角度
	public float touchTime;	// 发起器持续时间
	public bool hasTouch;	// 是否有带发起器召唤物
	public bool hasTrigger;			// 是否是触发技能
	public float lastTime;

	/// <summary>
	/// Uses the same conversion as the summon version: each timer present in the message becomes
	/// seconds and raises its flag.
	/// </summary>
	public MiracleBullet Data2MiracleBullet(MapMonster mapMonster)
	{
		confId = (int)mapMonster.confId;
		monsterId = mapMonster.monsterId;
		Vector2 v = Singleton<ToolHelper>.Instance.Server2ClientLocation(
			new Vector2(mapMonster.posX, mapMonster.posY));
		postion = new Vector3(v.x, 0, v.y);
		rotationY = mapMonster.angle;
		ownId = mapMonster.ownerId;

		if (mapMonster.touchTimeSpecified) {
			touchTime = mapMonster.touchTime * 0.001f;
			hasTouch = true;
		}

		if (mapMonster.lastAttackTimeSpecified) {
			lastTime = mapMonster.lastAttackTime * 0.001f;
			hasTrigger = true;
		}

		return this;

	}
}
