using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Small helpers the scene builders use to create what a scene file holds. Root objects are made
	/// inactive and activated together after the builder has wired them (Activate), so Awake and
	/// OnEnable run on wired fields, as they do when Unity loads a scene.
	/// </summary>
	public static class Make
	{
		static readonly List<GameObject> pending = new List<GameObject>();
		static GameObject prefabs;

		/// <summary>
		/// A GameObject with the given components under parent; a root object stays inactive until
		/// Activate.
		/// </summary>
		public static GameObject Object(string name, Transform parent = null, params Type[] components)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			foreach (Type type in components)
			{
				go.AddComponent(type);
			}
			if (parent == null)
			{
				pending.Add(go);
			}
			else
			{
				go.transform.SetParent(parent, false);
				go.SetActive(true);
			}
			return go;
		}

		/// <summary>
		/// A GameObject with the given components under parent, made inactive.
		/// </summary>
		public static GameObject Inactive(string name, Transform parent, params Type[] components)
		{
			GameObject go = Object(name, parent, components);
			go.SetActive(false);
			return go;
		}

		/// <summary>
		/// A prefab: an active object under the scene's inactive "Prefabs" holder, so it never runs
		/// itself while Instantiate gives active clones (with their Awake and OnEnable).
		/// </summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			if (prefabs == null)
			{
				prefabs = new GameObject("Prefabs");
				prefabs.SetActive(false);
			}
			return Object(name, prefabs.transform, components);
		}

		/// <summary>
		/// Adds component T to a new GameObject and returns the component.
		/// </summary>
		public static T Object<T>(string name, Transform parent = null) where T : Component
		{
			return Object(name, parent, typeof(T)).GetComponent<T>();
		}

		/// <summary>
		/// A UI object: a GameObject with a RectTransform and the given components.
		/// </summary>
		public static RectTransform Rect(string name, Transform parent, params Type[] components)
		{
			Type[] all = new Type[components.Length + 1];
			all[0] = typeof(RectTransform);
			components.CopyTo(all, 1);
			return Object(name, parent, all).GetComponent<RectTransform>();
		}

		/// <summary>
		/// A screen-space canvas with a GraphicRaycaster.
		/// </summary>
		public static Canvas Canvas(string name, Transform parent = null)
		{
			return Rect(name, parent, typeof(Canvas), typeof(GraphicRaycaster)).GetComponent<Canvas>();
		}

		public static Image Image(string name, Transform parent, Color? color = null)
		{
			Image image = Rect(name, parent, typeof(Image)).GetComponent<Image>();
			image.color = color ?? Color.white;
			return image;
		}

		public static Text Text(string name, Transform parent, string text = "")
		{
			Text t = Rect(name, parent, typeof(Text)).GetComponent<Text>();
			t.text = text;
			return t;
		}

		/// <summary>
		/// A button (with its Image) whose onClick runs the given actions, as the Inspector wires them.
		/// </summary>
		public static Button Button(string name, Transform parent, params UnityAction[] onClick)
		{
			Button button = Rect(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
			foreach (UnityAction action in onClick)
			{
				button.onClick.AddListener(action);
			}
			return button;
		}

		/// <summary>
		/// A button with the project's BackButton (back and home icons): Back and Home load the Menu,
		/// Custom loads the given scene.
		/// </summary>
		public static Button BackButton(string name, Transform parent, BACK_BUTTON_TYPE type, Scenes sceneToLoad = Scenes.Menu)
		{
			Button button = Button(name, parent);
			BackButton back = button.gameObject.AddComponent<BackButton>();
			back.backButton = button;
			back.backButtonType = type;
			back.customSceneToLoad = sceneToLoad;
			back.backImage = Image("BackImage", button.transform).gameObject;
			back.homeImage = Image("HomeImage", button.transform).gameObject;
			return button;
		}

		/// <summary>
		/// Blank art: a named placeholder sprite.
		/// </summary>
		public static Sprite Sprite(string name)
		{
			Sprite sprite = new Sprite();
			sprite.name = name;
			return sprite;
		}

		public static AudioClip Clip(string name)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			return clip;
		}

		/// <summary>
		/// A box collider on its layer, at a local position.
		/// </summary>
		public static GameObject Box(string name, Transform parent, int layer, Vector3 position, Vector3 size, bool trigger = false)
		{
			GameObject go = Object(name, parent, typeof(BoxCollider));
			go.layer = layer;
			go.transform.localPosition = position;
			BoxCollider collider = go.GetComponent<BoxCollider>();
			collider.size = size;
			collider.isTrigger = trigger;
			return go;
		}

		/// <summary>
		/// Blank art: a named placeholder material.
		/// </summary>
		public static Material Material(string name)
		{
			return new Material((Shader)null) { name = name };
		}

		/// <summary>
		/// Sets a serialized field by name, private ones too, as the scene file does.
		/// </summary>
		public static void Set(object target, string field, object value)
		{
			Type type = target.GetType();
			FieldInfo info = null;
			while (info == null && type != null)
			{
				info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				type = type.BaseType;
			}
			if (info == null)
			{
				throw new MissingFieldException(target.GetType().Name, field);
			}
			info.SetValue(target, value);
		}

		/// <summary>
		/// Activates the root objects made since the last call, in creation order.
		/// </summary>
		public static void Activate()
		{
			GameObject[] roots = pending.ToArray();
			pending.Clear();
			foreach (GameObject go in roots)
			{
				if (go != null)
				{
					go.SetActive(true);
				}
			}
		}
	}
}
