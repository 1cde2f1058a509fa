// Stand-in of the game's world and game servers: what it keeps of a role's mount captures and caught mounts and their equipment.
using System.Collections.Generic;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The mounts caught (HorseInfo id and the mount's id, from 2: the first mount is 1).</summary>
		public readonly Dictionary<int, uint> CaughtMounts = new Dictionary<int, uint>();

		/// <summary>The caught mounts' levels and experience (by the mount's id) once they are fed.</summary>
		public readonly Dictionary<uint, uint> CaughtMountLevels = new Dictionary<uint, uint>();
		public readonly Dictionary<uint, uint> CaughtMountExp = new Dictionary<uint, uint>();

		/// <summary>The mounts' equipment (by the mount's id): its step when stepped up (else 1) and the pieces of that step
		/// activated (a bit for each slot).</summary>
		public readonly Dictionary<uint, uint> MountEquipSteps = new Dictionary<uint, uint>();
		public readonly Dictionary<uint, uint> MountEquipOn = new Dictionary<uint, uint>();

		/// <summary>The mount ridden (its id) when one is.</summary>
		public uint RiddenMount = 1;

		/// <summary>The mounts caught on the day MountCatchDay (days since 1970).</summary>
		public uint MountCatches;
		public uint MountCatchDay;

		/// <summary>The wild mounts (NpcInfo id) caught on the map since it was loaded last.</summary>
		public readonly List<int> WildMountsCaught = new List<int>();
	}
}
