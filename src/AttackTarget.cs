/*
 * Holds one target's transform, id, role flag, skill target type and priority.
 */
using UnityEngine;

public class AttackTarget
{
	public Transform targetTrans;

	public ulong id;

	public bool isRole;

	public MiracleEnumType.SkillTargetType skillTargetType;

	public int priority;
}
