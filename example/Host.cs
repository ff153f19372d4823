using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Plays Unity's part: creates what lives across scenes, registers the scene builders, loads
	/// scenes and feeds the frame loop the commands typed on stdin.
	/// </summary>
	public static class Host
	{
		static readonly Dictionary<Scenes, Action> builders = new Dictionary<Scenes, Action>();
		static Vector2 pointer = new Vector2(540f, 960f);

		/// <summary>
		/// Registers every [SceneBuilder] method and creates the objects that live across scenes
		/// (the DontDestroy root).
		/// </summary>
		public static void Boot()
		{
			builders.Clear();
			foreach (Type type in typeof(Host).Assembly.GetTypes())
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					SceneBuilderAttribute attribute = method.GetCustomAttribute<SceneBuilderAttribute>();
					if (attribute == null)
					{
						continue;
					}
					Action build = (Action)Delegate.CreateDelegate(typeof(Action), method);
					builders[attribute.Scene] = build;
					SceneManager.RegisterBuilder((int)attribute.Scene, attribute.Scene.ToString(), () =>
					{
						build();
						Make.Activate();
					});
				}
			}

			Lasting.Build();
			Make.Activate();
		}

		public static bool HasBuilder(Scenes scene)
		{
			return builders.ContainsKey(scene);
		}

		/// <summary>
		/// Loads a scene at once, as Unity loads the first scene (no fade in; Navigation fades out).
		/// </summary>
		public static void Load(Scenes scene)
		{
			if (!HasBuilder(scene))
			{
				throw new InvalidOperationException("no builder for scene " + scene);
			}
			SceneManager.LoadScene((int)scene);
		}

		/// <summary>
		/// Reads commands, one a line, until the end of input, then prints the state.
		/// </summary>
		public static void Run(TextReader input, TextWriter output)
		{
			string line;
			while ((line = input.ReadLine()) != null)
			{
				string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				try
				{
					Command(words, output);
				}
				catch (Exception e)
				{
					output.WriteLine("error in '" + line.Trim() + "': " + e.GetType().Name + ": " + e.Message + Where(e));
				}
			}
			State(output);
		}

		static void Command(string[] words, TextWriter output)
		{
			switch (words[0])
			{
				case "frames":
					for (int i = Number(words, 1, 1); i > 0; i--)
					{
						Engine.Tick();
					}
					break;
				case "seconds":
					Engine.Run(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f);
					break;
				case "tap":
					Point(words);
					Engine.SetPointer(true, pointer);
					Engine.Tick();
					Engine.SetPointer(false, pointer);
					Engine.Tick();
					break;
				case "hold":
					Point(words);
					Engine.SetPointer(true, pointer);
					Engine.Tick();
					break;
				case "release":
					Engine.SetPointer(false, pointer);
					Engine.Tick();
					break;
				case "key":
					KeyCode key;
					if (words.Length < 2 || !Enum.TryParse(words[1], true, out key) || char.IsDigit(words[1][0]))
					{
						output.WriteLine("unknown key: " + (words.Length > 1 ? words[1] : ""));
						break;
					}
					Engine.PressKey(key);
					Engine.Tick();
					Engine.Tick();
					break;
				case "click":
					string name = string.Join(" ", words.Skip(1));
					output.WriteLine(Click(name) ? "clicked " + name : "no active, interactable button named " + name);
					break;
				case "state":
					State(output);
					break;
				default:
					output.WriteLine("unknown command: " + words[0] + " (frames N, seconds S, tap [x y], hold [x y], release, key NAME, click NAME, state)");
					break;
			}
		}

		/// <summary>
		/// Invokes onClick of the active, interactable Button on the active GameObject with that
		/// name (an instantiated one's name ends in "(Clone)") whose canvas's GraphicRaycaster, if it has
		/// one, is enabled, as a tap needs; false when there is none.
		/// </summary>
		public static bool Click(string name)
		{
			Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => (b.gameObject.name == name || b.gameObject.name == name + "(Clone)") && b.gameObject.activeInHierarchy && b.enabled && b.interactable
				&& (b.GetComponentInParent<Canvas>()?.GetComponent<GraphicRaycaster>()?.enabled ?? true));
			if (button == null)
			{
				return false;
			}
			button.onClick.Invoke();
			return true;
		}

		static int Number(string[] words, int index, int fallback)
		{
			return words.Length > index ? int.Parse(words[index], CultureInfo.InvariantCulture) : fallback;
		}

		static void Point(string[] words)
		{
			pointer = words.Length > 2
				? new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture))
				: new Vector2(540f, 960f);
		}

		/// <summary>
		/// Scene, game mode (with Dropple's own mode), GlobalData flags, score, high score, run rubies,
		/// store balances, the open pop-up and, in a game scene, the open in-game view and level and the
		/// focused and selected characters.
		/// </summary>
		public static void State(TextWriter output)
		{
			output.WriteLine("scene: " + (Scenes)SceneManager.GetActiveScene().buildIndex);
			output.WriteLine("game mode: " + GameModeManager.CURRENT_GAME_MODE
				+ (GameModeManager.CURRENT_GAME_MODE == GameMode.DROPPLE ? " (" + Dropple.DroppleGameModeManager.DROPPLE_GAME_MODE + ")" : ""));
			output.WriteLine("flags: " + string.Join(" ", typeof(GlobalData).GetFields(BindingFlags.Static | BindingFlags.Public)
				.Where(f => f.FieldType == typeof(bool)).Select(f => f.Name + "=" + ((bool)f.GetValue(null) ? 1 : 0))));
			output.WriteLine("score: " + ScoreManager.Score + ", high score: " + ScoreManager.GetHighScore() + ", run rubies: " + CurrencyManager.Ruby);
			output.WriteLine("balances: " + (SoomlaStore.Initialized
				? string.Join(", ", Enum.GetValues(typeof(VirtualCurrencyType)).Cast<VirtualCurrencyType>()
					.Where(t => t != VirtualCurrencyType.None).Select(t => t + " " + CurrencyManager.GetCurrencyBalance(t)))
				: "store not initialized (it starts on the first frame)"));
			output.WriteLine("pop-up: " + OpenPopup());
			InternalViewManager views = InternalViewManager.Instance;
			if (views != null)
			{
				output.WriteLine("in-game view: " + (views.levelView.isLevelSelectViewOpen ? "level select" : views.levelView.isLevelFinishViewOpen ? "level finish"
					: views.gameView.canvas.gameObject.activeSelf ? "game" : "menu") + ", level: " + (LevelManager.IsInLevel ? LevelManager.CurrentLevelType + " " + LevelManager.CurrentLevelNumber : "none"));
				output.WriteLine("character: focused " + (PurchaseView.currentFocusedItemInfo ? PurchaseView.currentFocusedItemInfo.storeId : "none") + ", selected " + PurchaseManager.GetSelectedItemStoreId());
			}
		}

		static string OpenPopup()
		{
			// The pop-ups are Notification's fields; the open one is the active one.
			Notification notification = Notification.Instance;
			string open = notification == null ? null : typeof(Notification).GetFields(BindingFlags.Instance | BindingFlags.Public)
				.Select(f => f.GetValue(notification)).Select(v => v is Component c ? c.gameObject : v as GameObject)
				.Where(go => go != null && go.activeInHierarchy).Select(go => go.name).FirstOrDefault();
			return open ?? (Notification.isNotificationOpened ? "open" : "none");
		}

		static string Where(Exception e)
		{
			string trace = e.StackTrace;
			if (string.IsNullOrEmpty(trace))
			{
				return string.Empty;
			}
			string first = trace.Split('\n')[0].Trim();
			return " (" + first + ")";
		}
	}
}
