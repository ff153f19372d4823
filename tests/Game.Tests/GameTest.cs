using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly, DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Base of every test: the game's static state is process-wide, so each test starts from a fresh
	/// engine (Engine.Reset), empty PlayerPrefs and the src and stand-in statics as they were before
	/// the first test, then boots the host.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		static List<(FieldInfo field, object value, bool wasEmpty)> snapshot;

		protected GameTest()
		{
			Reset();
			Host.Boot();
		}

		public void Dispose()
		{
			Engine.Reset();
		}

		/// <summary>
		/// Engine, PlayerPrefs, time scale, and every static field of the src and stand-in assemblies
		/// (GameEvents delegates, GlobalData flags, the managers' Instance and private flags, the
		/// store stand-in) back to the first snapshot; collections that were empty are cleared.
		/// </summary>
		public static void Reset()
		{
			Engine.Reset();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			if (snapshot == null)
			{
				snapshot = Take();
			}
			foreach ((FieldInfo field, object value, bool wasEmpty) in snapshot)
			{
				field.SetValue(null, value);
				if (wasEmpty)
				{
					Clear(value);
				}
			}
		}

		/// <summary>
		/// Runs every static constructor first (so LevelManager and LevelFailCounter have
		/// subscribed), then records each static field's value.
		/// </summary>
		static List<(FieldInfo, object, bool)> Take()
		{
			List<(FieldInfo, object, bool)> fields = new List<(FieldInfo, object, bool)>();
			Assembly[] assemblies = { typeof(GameEvents).Assembly, typeof(Engine).Assembly };
			foreach (Type type in assemblies.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters && !IsEngine(t)))
			{
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			}
			foreach (Type type in assemblies.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters && !IsEngine(t)))
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsLiteral || field.IsInitOnly)
					{
						continue;
					}
					object value = field.GetValue(null);
					fields.Add((field, value, IsEmpty(value)));
				}
			}
			return fields;
		}

		/// <summary>
		/// The engine and DOTween stand-ins reset themselves in Engine.Reset.
		/// </summary>
		static bool IsEngine(Type type)
		{
			string ns = type.Namespace ?? string.Empty;
			return ns.StartsWith("UnityEngine") || ns.StartsWith("DG.Tweening");
		}

		static bool IsEmpty(object value)
		{
			PropertyInfo count = value == null || value is Array ? null : value.GetType().GetProperty("Count");
			return count != null && count.PropertyType == typeof(int) && (int)count.GetValue(value) == 0;
		}

		static void Clear(object value)
		{
			value.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(value, null);
		}
	}
}
