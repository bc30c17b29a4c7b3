// The player that stands in for Unity's start-up: the typed commands that stand in for touches, one a line:
//   list [FILTER]            active objects: path, texts, [Button] [Toggle on|off] [InputField "text"]
//   click PATH_OR_NAME       a tap on the object (ExecuteEvents.Click: reaches Buttons, Toggles, the game's triggers); on an
//                            object with a collider (a creature on the field), Input's mouse goes down and up at its place
//                            as Camera.main sees it (the engine's OnMouse messages)
//   type PATH_OR_NAME TEXT   types TEXT into the input field and ends the edit (InputField.EnterText)
//   toggle PATH_OR_NAME      a tap on the toggle (Toggle.Press)
//   slide PATH_OR_NAME VALUE sets the slider's value (raising onValueChanged), as a drag of its handle would
//   drag PATH_OR_NAME TARGET | drag PATH_OR_NAME DX DY  a finger down on the object, moved over 10 frames to TARGET's
//                            place (or by DX, DY screen units), held 10 frames, lifted: pointer down, begin-drag, drag
//                            and end-drag events (ExecuteEvents), the finger also Input's mouse; a TARGET with a collider
//                            is reached at its place as Camera.main sees it, so the mouse ends over it (OnMouseEnter)
//   tap X Z                  a tap on the ground at (X, 0, Z), seen through Camera.main: Input's mouse goes down and up
//                            there (the game's raycast hits the stand-in's ground plane y = 0 at that point)
//   frames N                 lets N frames run
//   wait SECONDS             lets SECONDS of game time run
//   waitfor PATH_OR_NAME [SECONDS]  lets frames run until such an active object exists (default at most 30 s)
//   quit
// PATH_OR_NAME: a full path from a scene root, the end of a path after a '/', an object's name (with or without
// "(Clone)") or a text shown by the object, matched ignoring case; the first match in hierarchy order is taken,
// and with "#N" at the end (NAME#2) the N-th match.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StandInPlayer
{
	class Commands
	{
		int framesLeft;
		float secondsLeft;
		string waitingFor;
		readonly Queue<Action> steps = new Queue<Action>();   // the rest of a drag or tap, one a frame
		const int DragFrames = 10, HoldFrames = 10;

		public bool QuitAsked { get; private set; }

		/// <summary>A frames/wait/waitfor/drag/tap command is still running.</summary>
		public bool Busy { get { return framesLeft > 0 || secondsLeft > 0 || waitingFor != null || steps.Count > 0; } }

		public void Run(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) return;
			Console.WriteLine("> " + line);
			string[] words = line.Split(new[] { ' ' }, 2);
			string rest = words.Length > 1 ? words[1].Trim() : "";
			try
			{
				switch (words[0].ToLowerInvariant())
				{
					case "list": List(rest); break;
					case "click": Click(rest); break;
					case "type": Type(rest); break;
					case "toggle": Toggle(rest); break;
					case "slide": Slide(rest); break;
					case "drag": Drag(rest); break;
					case "tap": Tap(rest); break;
					case "frames": framesLeft = int.Parse(rest); break;
					case "wait": secondsLeft = float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture); break;
					case "waitfor": WaitFor(rest); break;
					case "quit": QuitAsked = true; break;
					default: Say("unknown command; commands: list, click, type, toggle, slide, drag, tap, frames, wait, waitfor, quit"); break;
				}
			}
			catch (FormatException)
			{
				Say("bad number in: " + line);
			}
		}

		/// <summary>Counts a frame that ran against the running frames/wait/waitfor command; takes the next step of a drag or tap.</summary>
		public void AfterFrame(float deltaTime)
		{
			if (steps.Count > 0) steps.Dequeue()();
			if (framesLeft > 0) framesLeft--;
			if (secondsLeft > 0) secondsLeft -= deltaTime;
			if (waitingFor != null)
			{
				if (Find(waitingFor, null, true) != null)
				{
					Say("found " + waitingFor);
					waitingFor = null;
					secondsLeft = 0;
				}
				else if (secondsLeft <= 0)
				{
					Say("not found in time: " + waitingFor);
					waitingFor = null;
				}
			}
		}

		static void Say(string text)
		{
			Console.WriteLine("[player] " + text);
		}

		void List(string filter)
		{
			foreach (GameObject go in ActiveObjects())
			{
				string line = Path(go) + Describe(go);
				if (filter.Length == 0 || line.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0) Console.WriteLine("  " + line);
			}
		}

		void Click(string target)
		{
			GameObject go = Find(target, null);
			if (go == null) return;
			if (go.GetComponents<Collider>().Length > 0)
			{
				Vector2 screen = ScreenPlace(go);
				StandInEngine.SetPointer(screen, true);
				steps.Enqueue(() => StandInEngine.SetPointer(screen, false));
				steps.Enqueue(() => Say("tapped " + Path(go) + " at screen " + screen));
				return;
			}
			Say(ExecuteEvents.Click(go) ? "clicked " + Path(go) : "nothing took the click on " + Path(go));
		}

		void Type(string rest)
		{
			// The target is the longest leading part of the line that names an input field; the rest is the text.
			string[] words = rest.Split(' ');
			for (int n = words.Length - 1; n >= 1; n--)
			{
				string target = string.Join(" ", words, 0, n);
				GameObject go = Find(target, typeof(InputField), true);
				if (go == null) continue;
				string text = string.Join(" ", words, n, words.Length - n);
				Say(Own<InputField>(go).EnterText(text) ? "typed into " + Path(go) : "the field takes no input: " + Path(go));
				return;
			}
			Say("no active input field matches: " + rest);
		}

		void Toggle(string target)
		{
			GameObject go = Find(target, typeof(UnityEngine.UI.Toggle));
			if (go == null) return;
			UnityEngine.UI.Toggle toggle = Own<UnityEngine.UI.Toggle>(go);
			Say(toggle.Press() ? "toggled " + Path(go) + " (now " + (toggle.isOn ? "on" : "off") + ")" : "the toggle takes no touch: " + Path(go));
		}

		void Slide(string rest)
		{
			int space = rest.LastIndexOf(' ');
			if (space <= 0)
			{
				Say("slide NAME VALUE");
				return;
			}
			float value = float.Parse(rest.Substring(space + 1), System.Globalization.CultureInfo.InvariantCulture);
			GameObject go = Find(rest.Substring(0, space).Trim(), typeof(Slider));
			if (go == null) return;
			Slider slider = Own<Slider>(go);
			if (!slider.IsActive() || !slider.IsInteractable())
			{
				Say("the slider takes no touch: " + Path(go));
				return;
			}
			slider.value = value;
			Say("slid " + Path(go) + " to " + slider.value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		void Drag(string rest)
		{
			// NAME DX DY, else NAME TARGET: the longest leading part of the line that names an object, the rest its target.
			string[] words = rest.Split(' ');
			GameObject go = null;
			Vector2 delta = Vector2.zero;
			float dx, dy;
			System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
			if (words.Length >= 3 && float.TryParse(words[words.Length - 2], System.Globalization.NumberStyles.Float, inv, out dx)
				&& float.TryParse(words[words.Length - 1], System.Globalization.NumberStyles.Float, inv, out dy))
			{
				go = Find(string.Join(" ", words, 0, words.Length - 2), null, true);
				delta = new Vector2(dx, dy);
			}
			for (int n = words.Length - 1; go == null && n >= 1; n--)
			{
				GameObject target = Find(string.Join(" ", words, n, words.Length - n), null, true);
				go = target == null ? null : Find(string.Join(" ", words, 0, n), null, true);
				if (go != null) delta = ScreenPlace(target) - (Vector2)go.transform.position;
			}
			if (go == null)
			{
				Say("drag: no active objects match: " + rest);
				return;
			}
			// Screen places as ExecuteEvents gives them: an object's position (UI on a screen-space canvas).
			PointerEventData e = ExecuteEvents.BeginDrag(go);
			StandInEngine.SetPointer(e.position, true);
			Vector2 step = delta / DragFrames;
			for (int i = 0; i < DragFrames; i++)
				steps.Enqueue(() =>
				{
					StandInEngine.SetPointer(e.position + step, true);
					ExecuteEvents.DragBy(e, step);
				});
			for (int i = 0; i < HoldFrames; i++) steps.Enqueue(() => { });
			steps.Enqueue(() =>
			{
				StandInEngine.SetPointer(e.position, false);
				ExecuteEvents.EndDrag(e);
				Say(e.pointerDrag != null ? "dragged " + Path(go) + " by " + delta + " (now at " + go.transform.position + ")" : "nothing took the drag on " + Path(go));
			});
		}

		/// <summary>An object's place on the screen: an object with a collider (on the field) as Camera.main sees it, else
		/// its position (UI on a screen-space canvas).</summary>
		static Vector2 ScreenPlace(GameObject go)
		{
			return go.GetComponents<Collider>().Length > 0 ? (Vector2)Camera.main.WorldToScreenPoint(go.transform.position) : (Vector2)go.transform.position;
		}

		void Tap(string rest)
		{
			string[] words = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length != 2) throw new FormatException();
			System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
			Vector3 ground = new Vector3(float.Parse(words[0], inv), 0f, float.Parse(words[1], inv));
			Vector3 screen = Camera.main.WorldToScreenPoint(ground);
			if (screen.z <= 0f)
			{
				Say("tap: " + ground + " is behind the camera");
				return;
			}
			StandInEngine.SetPointer(screen, true);
			steps.Enqueue(() => StandInEngine.SetPointer(screen, false));
			steps.Enqueue(() => Say("tapped the ground at " + ground + ", screen " + (Vector2)screen));
		}

		void WaitFor(string rest)
		{
			string target = rest;
			float seconds = 30;
			int space = rest.LastIndexOf(' ');
			float parsed;
			if (space > 0 && float.TryParse(rest.Substring(space + 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsed))
			{
				target = rest.Substring(0, space).Trim();
				seconds = parsed;
			}
			if (Find(target, null, true) != null)
			{
				Say("found " + target);
				return;
			}
			waitingFor = target;
			secondsLeft = seconds;
		}

		/// <summary>The first (or with "#N", the N-th) active object the words name (carrying the component when one
		/// is asked for), among the matches of the best rule that has any.</summary>
		static GameObject Find(string target, System.Type component, bool quiet = false)
		{
			int nth;
			int hash = target.LastIndexOf('#');
			if (hash > 0 && int.TryParse(target.Substring(hash + 1), out nth) && nth > 0) target = target.Substring(0, hash);
			else nth = 1;
			if (target.Length == 0)
			{
				if (!quiet) Say("name an object");
				return null;
			}
			List<GameObject> objects = ActiveObjects();
			string suffix = "/" + target;
			// Best match first: full path, end of path, name, shown text.
			for (int rule = 0; rule < 4; rule++)
			{
				int matches = 0;
				foreach (GameObject go in objects)
				{
					if (component != null && go.GetComponents(component).Length == 0) continue;
					string path = Path(go);
					bool match;
					switch (rule)
					{
						case 0: match = string.Equals(path, target, StringComparison.OrdinalIgnoreCase); break;
						case 1: match = path.EndsWith(suffix, StringComparison.OrdinalIgnoreCase); break;
						case 2: match = string.Equals(go.name, target, StringComparison.OrdinalIgnoreCase)
							|| string.Equals(go.name, target + "(Clone)", StringComparison.OrdinalIgnoreCase); break;
						default: match = Texts(go).Exists(t => string.Equals(t, target, StringComparison.OrdinalIgnoreCase)); break;
					}
					if (match && ++matches == nth) return go;
				}
				if (matches > 0)
				{
					if (!quiet) Say("only " + matches + " active objects match: " + target);
					return null;
				}
			}
			if (!quiet) Say("no active object matches: " + target + (component != null ? " (with " + component.Name + ")" : ""));
			return null;
		}

		/// <summary>Every active object of every loaded scene, in hierarchy order.</summary>
		static List<GameObject> ActiveObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in StandInEngine.RootObjects()) Collect(root.transform, list);
			return list;
		}

		static void Collect(Transform t, List<GameObject> list)
		{
			if (!t.gameObject.activeInHierarchy) return;
			list.Add(t.gameObject);
			for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), list);
		}

		static string Path(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			return path;
		}

		/// <summary>The texts the object itself shows (Text, TextMeshPro, an input field's text).</summary>
		static List<string> Texts(GameObject go)
		{
			List<string> texts = new List<string>();
			foreach (Text text in go.GetComponents<Text>()) if (!string.IsNullOrEmpty(text.text)) texts.Add(text.text);
			foreach (TMPro.TMP_Text text in go.GetComponents<TMPro.TMP_Text>()) if (!string.IsNullOrEmpty(text.text)) texts.Add(text.text);
			return texts;
		}

		/// <summary>The object's own T or null: looked up with GetComponents, which never adds a component to a
		/// blank placeholder (GetComponent would, see notes/ENGINE.md).</summary>
		static T Own<T>(GameObject go) where T : Component
		{
			T[] all = go.GetComponents<T>();
			return all.Length > 0 ? all[0] : null;
		}

		static string Describe(GameObject go)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string text in Texts(go)) sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
			Button button = Own<Button>(go);
			if (button != null) sb.Append(button.interactable ? " [Button]" : " [Button, not interactable]");
			UnityEngine.UI.Toggle toggle = Own<UnityEngine.UI.Toggle>(go);
			if (toggle != null) sb.Append(toggle.isOn ? " [Toggle on]" : " [Toggle off]");
			InputField field = Own<InputField>(go);
			if (field != null) sb.Append(" [InputField \"").Append(field.text).Append("\"]");
			return sb.ToString();
		}
	}
}
