// Stand-in of the game's world and game servers: the message ids and classes, found by reflection over the program's own enums and Proto/WorldSvr classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ProtoBuf;

namespace GameServer
{
	/// <summary>
	/// Maps each message id to the name an id enum of the program gives it and to the Proto or
	/// WorldSvr class of that name (enum member CmdRole_LoginReq -> class CmdRoleLoginReq), and
	/// reads, writes and summarises those messages.
	/// </summary>
	public class MessageCatalog
	{
		private class Entry
		{
			public string name;
			public Type type;
		}

		private readonly Dictionary<int, Entry> entries = new Dictionary<int, Entry>();

		public MessageCatalog()
		{
			Assembly program = typeof(Proto.CmdRoleLoginReq).Assembly;
			Type[] types;
			try
			{
				types = program.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = e.Types.Where(t => t != null).ToArray();
			}

			Dictionary<string, Type> classes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
			foreach (Type t in types)
			{
				if (t.IsClass && !t.IsNested && (t.Namespace == "Proto" || t.Namespace == "WorldSvr")
					&& t.IsDefined(typeof(ProtoContractAttribute), false) && !classes.ContainsKey(t.Name))
				{
					classes.Add(t.Name, t);
				}
			}

			foreach (Type t in types)
			{
				if (!t.IsEnum)
				{
					continue;
				}
				foreach (FieldInfo field in t.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					long value = Convert.ToInt64(field.GetValue(null));
					if (value <= 0 || value > ushort.MaxValue)
					{
						continue;
					}
					Type type = null;
					foreach (string candidate in ClassNames(field.Name))
					{
						if (classes.TryGetValue(candidate, out type))
						{
							break;
						}
					}
					Entry known;
					// The first name that has a class wins; a bare name is kept until one does.
					if (!this.entries.TryGetValue((int)value, out known) || (known.type == null && type != null))
					{
						Entry entry = new Entry();
						entry.name = type != null ? type.Name : field.Name;
						entry.type = type;
						this.entries[(int)value] = entry;
					}
				}
			}

			// A request no enum names (its wrapper writes the id as a number) is the class of the
			// reply's name with Req for Res, when that class exists.
			foreach (KeyValuePair<int, Entry> pair in this.entries.ToList())
			{
				Entry request;
				Type type;
				if (pair.Value.type != null && pair.Value.type.Name.EndsWith("Res")
					&& (!this.entries.TryGetValue(pair.Key - 1, out request) || request.type == null)
					&& classes.TryGetValue(pair.Value.type.Name.Substring(0, pair.Value.type.Name.Length - 3) + "Req", out type))
				{
					Entry entry = new Entry();
					entry.name = type.Name;
					entry.type = type;
					this.entries[pair.Key - 1] = entry;
				}
			}
		}

		/// <summary>
		/// The class names an enum member may stand for: the name without underscores (with Cmd before
		/// it where it has none, without an ID_ before it), and, where the part after the first underscore repeats the module
		/// (CmdChat_ChatNtf), without the repeat.
		/// </summary>
		private static IEnumerable<string> ClassNames(string member)
		{
			yield return member.Replace("_", "");
			// A module's enum may leave out the Cmd of the class names (SettingDataNtf: CmdSettingDataNtf),
			// or put ID_ before them (ID_CmdVipDailyGiftDataNtf).
			if (member.StartsWith("ID_"))
			{
				yield return member.Substring(3).Replace("_", "");
			}
			else if (!member.StartsWith("Cmd"))
			{
				yield return "Cmd" + member.Replace("_", "");
			}
			int cut = member.IndexOf('_');
			if (cut > 0)
			{
				string prefix = member.Substring(0, cut);
				string rest = member.Substring(cut + 1).Replace("_", "");
				string module = prefix.StartsWith("Cmd") ? prefix.Substring(3) : prefix;
				if (module.Length > 0 && rest.StartsWith(module, StringComparison.OrdinalIgnoreCase))
				{
					yield return prefix + rest.Substring(module.Length);
				}
			}
		}

		public string NameOf(int id)
		{
			Entry entry;
			return this.entries.TryGetValue(id, out entry) ? entry.name : "?";
		}

		public Type TypeOf(int id)
		{
			Entry entry;
			return this.entries.TryGetValue(id, out entry) ? entry.type : null;
		}

		/// <summary>
		/// The class of the reply to request id: the message id + 1 when an enum names it as a
		/// Res, Ntf or Ack and its class exists; otherwise null (the client has no handler for it).
		/// </summary>
		public Type ReplyTypeOf(int id)
		{
			Type type = this.TypeOf(id + 1);
			if (type == null)
			{
				return null;
			}
			string name = type.Name;
			return name.EndsWith("Res") || name.EndsWith("Ntf") || name.EndsWith("Ack") ? type : null;
		}

		public object Read(Type type, byte[] body)
		{
			using (MemoryStream ms = new MemoryStream(body ?? new byte[0]))
			{
				return Serializer.NonGeneric.Deserialize(type, ms);
			}
		}

		public byte[] Write(object message)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serializer.NonGeneric.Serialize(ms, message);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// A new message of the reply type with the request's fields of the same name and type
		/// copied in (only those the request carries).
		/// </summary>
		public object MakeReply(Type replyType, object request)
		{
			object reply = Activator.CreateInstance(replyType);
			if (request == null)
			{
				return reply;
			}
			Type requestType = request.GetType();
			foreach (PropertyInfo to in replyType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (to.Name.EndsWith("Specified") || to.GetIndexParameters().Length > 0)
				{
					continue;
				}
				PropertyInfo from = requestType.GetProperty(to.Name, BindingFlags.Public | BindingFlags.Instance);
				if (from == null || from.PropertyType != to.PropertyType || !IsSet(request, from))
				{
					continue;
				}
				object value = from.GetValue(request, null);
				if (to.CanWrite)
				{
					to.SetValue(reply, value, null);
				}
				else if (value is IList && to.GetValue(reply, null) is IList)
				{
					IList list = (IList)to.GetValue(reply, null);
					foreach (object item in (IList)value)
					{
						list.Add(item);
					}
				}
			}
			return reply;
		}

		private static bool IsSet(object message, PropertyInfo property)
		{
			PropertyInfo specified = message.GetType().GetProperty(property.Name + "Specified", BindingFlags.Public | BindingFlags.Instance);
			if (specified != null && specified.PropertyType == typeof(bool))
			{
				return (bool)specified.GetValue(message, null);
			}
			return property.GetValue(message, null) != null;
		}

		/// <summary>
		/// The fields a message carries, in one short line: name=value, byte arrays as text, lists
		/// as their count, nested messages one level deep.
		/// </summary>
		public string Summary(object message)
		{
			string text = Fields(message, 1);
			return text.Length > 240 ? text.Substring(0, 237) + "..." : text;
		}

		private static string Fields(object message, int depth)
		{
			if (message == null)
			{
				return "null";
			}
			List<string> parts = new List<string>();
			foreach (PropertyInfo property in message.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.Name.EndsWith("Specified") || property.GetIndexParameters().Length > 0 || !IsSet(message, property))
				{
					continue;
				}
				object value = property.GetValue(message, null);
				string shown;
				if (value is byte[])
				{
					shown = "\"" + Encoding.UTF8.GetString((byte[])value) + "\"";
				}
				else if (value is IList)
				{
					IList list = (IList)value;
					if (list.Count == 0)
					{
						continue;
					}
					shown = "[" + list.Count + "]";
					if (depth > 0 && list.Count == 1 && !list[0].GetType().IsPrimitive)
					{
						shown = "[" + Fields(list[0], depth - 1) + "]";
					}
				}
				else if (value != null && value.GetType().IsDefined(typeof(ProtoContractAttribute), false) && !value.GetType().IsEnum)
				{
					shown = depth > 0 ? Fields(value, depth - 1) : "{...}";
				}
				else
				{
					shown = Convert.ToString(value);
				}
				parts.Add(property.Name + "=" + shown);
			}
			return "{" + string.Join(", ", parts) + "}";
		}
	}
}
