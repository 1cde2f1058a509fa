/*
 * Holds the fixed names and lists used when building the player model: the model and combine-mesh
 * node names, the Biped bones that charm, worship and waist items attach to, the sibling nodes
 * around Hips, and the body positions for weapons and headdress. The only computed member is
 * REPOINT_EQUIPMENT_TABLE. It is filled once, while the class initializes, by scanning every
 * BodyPosition value.
 */
using System;
using System.Collections.Generic;
using Proto;

/// <summary>
/// Constants of the player model that MiracleCharacterCustomization builds: names of its nodes and
/// bones, the body positions of weapons and headdress, and the camps.
/// </summary>
public static class MiracleGameConst
{
	/// <summary>
	/// 阵营
	/// </summary>
	public enum CampID
	{
		/// <summary>
		/// Zero, so an unassigned CampID field reads as no camp.
		/// </summary>
		CAMP_ID_NONE = 0,
		CAMP_ID_RED = 1,
		CAMP_ID_BLUE = 2
	}

	/// <summary>
	/// 角色预制体下模型节点的名字
	/// </summary>
	public const string RESOURCE_PLAYER_NAME_MODEL = "Model";
	/// <summary>
	/// 模型节点下角色网格的名字
	/// </summary>
	public const string RESOURCE_PLAYER_CHARACTER = "Character";
	/// <summary>
	/// 合并网格所用的空网格预制体
	/// </summary>
	public const string RESOURCE_PLAYER_COMBINE_PATH = "Character/CombineMesh";

	/// <summary>
	/// 骨骼 Hips 前面、后面的兄弟节点
	/// </summary>
	public static readonly string[] heroFrontNames = new string[] { "Bip001 Pelvis", "Bip001 Spine" };
	public static readonly string[] heroBackNames = new string[] { "Bip001 Footsteps" };

	/// <summary>
	/// 挂饰的骨骼
	/// </summary>
	public const string CHARM_LEFT_DRESS_BONENAME = "Charm_L";
	/// <summary>
	/// Each left name has a right twin that differs only in L and R. The Cloth, Hair, Pease and
	/// Wrist names extend the base bone name with a suffix.
	/// </summary>
	public const string CHARM_RIGHT_DRESS_BONENAME = "Charm_R";
	public const string CHARM_LEFT_DRESS_COTH = "Charm_L_Cloth";
	public const string CHARM_RIGHT_DRESS_COTH = "Charm_R_Cloth";
	public const string CHARM_LEFT_DRESS_HAIR = "Charm_L_Hair";
	public const string CHARM_RIGHT_DRESS_HAIR = "Charm_R_Hair";
	public const string CHARM_LEFT_DRESS_PEASE = "Charm_L_Pease";
	public const string CHARM_RIGHT_DRESS_PEASE = "Charm_R_Pease";
	public const string CHARM_LEFT_DRESS_WRISTB = "Charm_L_Wrist";
	public const string CHARM_RIGHT_DRESS_WRISTB = "Charm_R_Wrist";

	/// <summary>
	/// 膜拜（手持）装扮的骨骼
	/// </summary>
	public const string WORSHIP_LEFT_DRESS_BONENAME = "Worship_L";
	public const string WORSHIP_RIGHT_DRESS_BONENAME = "Worship_R";
	public const string WORSHIP_LEFT_DRESS_COTH = "Worship_L_Cloth";
	public const string WORSHIP_RIGHT_DRESS_COTH = "Worship_R_Cloth";
	public const string WORSHIP_LEFT_DRESS_HAIR = "Worship_L_Hair";
	public const string WORSHIP_RIGHT_DRESS_HAIR = "Worship_R_Hair";
	public const string WORSHIP_LEFT_DRESS_PEASE = "Worship_L_Pease";
	public const string WORSHIP_RIGHT_DRESS_PEASE = "Worship_R_Pease";
	public const string WORSHIP_LEFT_DRESS_WRISTB = "Worship_L_Wrist";
	public const string WORSHIP_RIGHT_DRESS_WRISTB = "Worship_R_Wrist";

	/// <summary>
	/// 腰挂装扮的骨骼
	/// </summary>
	public const string LEFTLEG02 = "Bip001 L Thigh";
	public const string RIGHTLEG02 = "Bip001 R Thigh";
	/// <summary>
	/// This is Spine1, which is a different bone from the "Bip001 Spine" listed in heroFrontNames.
	/// </summary>
	public const string SPINE001 = "Bip001 Spine1";

	/// <summary>
	/// 武器和翅膀的部位（不合并网格，挂在骨骼上）
	/// </summary>
	public static readonly List<BodyPosition> PLAYER_BODY_PART_WEAPON = new List<BodyPosition>
	{
		BodyPosition.BodyPosition_WeaponLeft,
		BodyPosition.BodyPosition_WeaponRight,
		BodyPosition.BodyPosition_Wing
	};

	/// <summary>
	/// 头饰的部位
	/// </summary>
	public static readonly List<BodyPosition> PLAYER_BODY_PART_HEADDRESS = new List<BodyPosition>
	{
		BodyPosition.BodyPosition_Head,
		BodyPosition.BodyPosition_Face
	};

	/// <summary>
	/// 部位归类：以部位的值为下标，得到它合并到的部位；每个部位归到自己
	/// </summary>
	public static readonly int[] REPOINT_EQUIPMENT_TABLE = BuildRepointTable();

	private static int[] BuildRepointTable()
	{
		// Starting at 0 keeps the table at least one entry long, even when no BodyPosition value
		// is positive.
		int max = 0;
		foreach (int value in Enum.GetValues(typeof(BodyPosition)))
		{
			max = Math.Max(max, value);
		}
		// One more than the largest value, so that value is a valid index: a largest value of 12
		// gives length 13 and indices 0 to 12. Negative values get no slot.
		int[] table = new int[max + 1];
		for (int i = 0; i < table.Length; i++)
		{
			// Identity mapping, so table[5] is 5 and each position maps to itself.
			table[i] = i;
		}
		return table;
	}
}
