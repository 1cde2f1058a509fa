// Stand-in of the game's world and game servers: the marks by which each job's part of the stand-in (its own Session.*.cs and
// World.*.cs files) is found: the requests it answers, what it sends at world entry and after a map load, its GM commands and
// the lines typed into the stand-in's standard input.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameServer
{
	/// <summary>A Session method that answers the request with this id; it takes the request's class (or no argument).</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class AnswersAttribute : Attribute
	{
		public readonly ushort Id;

		public AnswersAttribute(int id)
		{
			this.Id = (ushort)id;
		}
	}

	/// <summary>A Session method without arguments that sends its pushes when the role enters the game, before the map push.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class AtWorldEntryAttribute : Attribute
	{
	}

	/// <summary>A Session method without arguments that sends its pushes after each map load of the role (609).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class AfterMapLoadAttribute : Attribute
	{
	}

	/// <summary>A Session method taking the parameter string of the chat's GM command (//gm name param).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class GmAttribute : Attribute
	{
		public readonly string Name;

		public GmAttribute(string name)
		{
			this.Name = name;
		}
	}

	/// <summary>A World method taking the rest of a line typed into the stand-in's standard input that starts with this word.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class TypedAttribute : Attribute
	{
		public readonly string Word;

		public TypedAttribute(string word)
		{
			this.Word = word;
		}
	}

	/// <summary>The marked methods, found once.</summary>
	public static class Hooks
	{
		public static readonly Dictionary<ushort, MethodInfo> Answers = new Dictionary<ushort, MethodInfo>();
		public static readonly List<MethodInfo> AtWorldEntry = new List<MethodInfo>();
		public static readonly List<MethodInfo> AfterMapLoad = new List<MethodInfo>();
		public static readonly Dictionary<string, MethodInfo> Gm = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
		public static readonly Dictionary<string, MethodInfo> Typed = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);

		static Hooks()
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (MethodInfo method in typeof(Session).GetMethods(all))
			{
				foreach (AnswersAttribute answers in method.GetCustomAttributes<AnswersAttribute>())
				{
					Answers.Add(answers.Id, method);
				}
				if (method.IsDefined(typeof(AtWorldEntryAttribute)))
				{
					AtWorldEntry.Add(method);
				}
				if (method.IsDefined(typeof(AfterMapLoadAttribute)))
				{
					AfterMapLoad.Add(method);
				}
				GmAttribute gm = method.GetCustomAttribute<GmAttribute>();
				if (gm != null)
				{
					Gm.Add(gm.Name, method);
				}
			}
			foreach (MethodInfo method in typeof(World).GetMethods(all))
			{
				TypedAttribute typed = method.GetCustomAttribute<TypedAttribute>();
				if (typed != null)
				{
					Typed.Add(typed.Word, method);
				}
			}
			AtWorldEntry.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
			AfterMapLoad.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
		}

		/// <summary>Runs the method; an exception inside it is thrown as itself.</summary>
		public static object Run(MethodInfo method, object target, params object[] args)
		{
			try
			{
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}
	}
}
