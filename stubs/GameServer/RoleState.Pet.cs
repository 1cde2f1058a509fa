// Stand-in of the game's world and game servers: what it keeps of a role's pet groups, refines and breakthrough (Session.Pet.cs).
using System.Collections.Generic;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The three pet groups (PetInfo ids: the one out first, 0 for none, then the assists) and the group in
		/// use; the one out of the group in use is PetOut.</summary>
		public readonly List<uint>[] PetGroups = { new List<uint> { 0 }, new List<uint> { 0 }, new List<uint> { 0 } };
		public uint PetGroup;

		/// <summary>The refined qualifications not yet taken, by PetInfo id (Session.Pet.cs).</summary>
		public readonly Dictionary<uint, Proto.PetPotential> PetRefines = new Dictionary<uint, Proto.PetPotential>();

		/// <summary>The pets' breakthrough stage and level (PetTotalInfo id stage * 100 + level, Session.Pet.cs).</summary>
		public uint PetTotalStep;
		public uint PetTotalLevel;
	}
}
