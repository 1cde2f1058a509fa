// Stand-in of the game's world and game servers: lines typed into its standard input about what stands on the maps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Proto;

namespace GameServer
{
	public partial class World
	{
		/// <summary>"sealopen": the level seal of every role in the world opens in 3 s (as if its days had passed).</summary>
		[Typed("sealopen")]
		private void SealOpen(string param)
		{
			foreach (Session s in this.InWorld())
			{
				s.State.SealTime = World.Now() + 3;
				s.SendSeal();
			}
		}

		/// <summary>
		/// The NPCs that map.xml stands on the map (its npc elements: the NpcInfo row and its place in the scene), each at its
		/// place on the server's map (the scene's place and half the map's size, which the client's Server2ClientLocation takes off).
		/// </summary>
		public List<MapNpc> NpcsOn(uint mapId)
		{
			List<MapNpc> npcs = new List<MapNpc>();
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(Path.Combine(this.DataPath, "text", "map.xml"));
			foreach (XmlElement map in doc.DocumentElement.GetElementsByTagName("map"))
			{
				if (map.GetAttribute("id") == mapId.ToString())
				{
					foreach (XmlElement place in map.GetElementsByTagName("npc"))
					{
						MapNpc npc = new MapNpc();
						npc.confId = uint.Parse(place.GetAttribute("id"));
						npc.posX = float.Parse(place.GetAttribute("posX")) + float.Parse(map.GetAttribute("width")) / 2f;
						npc.posY = float.Parse(place.GetAttribute("posY")) + float.Parse(map.GetAttribute("height")) / 2f;
						npcs.Add(npc);
					}
				}
			}
			return npcs;
		}

		/// <summary>
		/// Where a role enters the map by a change of map: the middle of its first safe area in map.xml (a secut element, placed
		/// as its npcs are), where the pasture's arrivals stand by the wild mount; on a map with none, where a new role starts.
		/// </summary>
		public float[] EntryOf(uint mapId)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(Path.Combine(this.DataPath, "text", "map.xml"));
			foreach (XmlElement map in doc.DocumentElement.GetElementsByTagName("map"))
			{
				XmlElement safe = (XmlElement)map.GetElementsByTagName("secut")[0];
				if (map.GetAttribute("id") == mapId.ToString() && safe != null)
				{
					return new float[] { float.Parse(safe.GetAttribute("posX")) + float.Parse(map.GetAttribute("width")) / 2f,
						float.Parse(safe.GetAttribute("posY")) + float.Parse(map.GetAttribute("height")) / 2f };
				}
			}
			return new float[] { RoleState.Start, RoleState.Start };
		}

		/// <summary>
		/// "despawn &lt;id&gt;": the role, monster or NPC with that id leaves the map of every role in the world.
		/// </summary>
		[Typed("despawn")]
		private void Despawn(string param)
		{
			ulong id;
			if (!ulong.TryParse(param, out id))
			{
				Console.WriteLine("[console] despawn <id of a role, monster or NPC>");
				return;
			}
			CmdMapRemoveObjNtf removed = new CmdMapRemoveObjNtf();
			removed.role.Add(id);
			MapMonsterHandle monster = new MapMonsterHandle();
			monster.monsterId = (uint)id;
			removed.monsterHandle.Add(monster);
			removed.npc.Add((uint)id);
			foreach (Session s in this.InWorld())
			{
				lock (s.State)
				{
					s.State.Monsters.Remove((uint)id);
				}
				s.Send((ushort)CmdMap.CmdMap_RemoveObjNtf, removed);
			}
		}
	
		/// <summary>
		/// "strike &lt;damage&gt;": on the map of every role in the world, the first monster still standing strikes the role
		/// for that much HP.
		/// </summary>
		[Typed("strike")]
		private void Strike(string param)
		{
			uint damage;
			if (!uint.TryParse(param, out damage))
			{
				Console.WriteLine("[console] strike <damage>");
				return;
			}
			foreach (Session s in this.InWorld())
			{
				MapMonster first = null;
				lock (s.State)
				{
					foreach (MapMonster m in s.State.Monsters.Values)
					{
						if (first == null || m.monsterId < first.monsterId)
						{
							first = m;
						}
					}
				}
				if (first != null && s.State.Hp > 0)
				{
					s.StruckBy(first, damage);
				}
			}
		}

		/// <summary>
		/// "kill KILLER VICTIM": in the world the first role (a role of the stand-in's, or one in the world) kills the second, one
		/// in the world still standing: the victim dies and has the killer among its enemies.
		/// </summary>
		[Typed("kill")]
		private void KillInWorld(string names)
		{
			string[] parts = names.Split(' ');
			RoleBase killer = this.RoleNamed(parts[0]);
			RoleBase victim = parts.Length > 1 ? this.RoleNamed(parts[1]) : null;
			Session session = victim != null && victim != killer ? this.SessionOf(victim.roleId) : null;
			if (killer == null || session == null || session.State.Hp <= 0)
			{
				Console.WriteLine("[console] kill: a role and another role in the world, standing, are needed");
				return;
			}
			session.KilledBy(killer);
		}
	}
}
