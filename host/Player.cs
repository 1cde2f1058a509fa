// The Unity player's part for the program: the "Loading" and "First" scenes as those scenes hold them, frames in real time, and the player's input delivered the NGUI way.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Builds and loads the "Loading" scene (the loading object and the resource download, which loads
	/// the "First" scene: SDKController set for account login, the UI root, the game manager and the
	/// 3D UI root, tagged as SDKController.InitScripts looks them up), runs frames, and plays input lines:
	///   click &lt;path&gt;          OnClick to the active object at that path (as "show" prints it)
	///   click &lt;path&gt; @ &lt;x&gt; &lt;y&gt;  the same, tapped at that screen point (pixels from the lower left): Input.mousePosition reads it
	///   type &lt;path&gt; &lt;text&gt;   selects the input there, replaces its text by typing, deselects it
	///   wait &lt;seconds&gt;       lets that much time pass before the next line
	///   press &lt;x&gt; &lt;y&gt;        a finger touches the screen there (pixels from the lower left), as on the joystick
	///   drag &lt;x&gt; &lt;y&gt;         the finger moves there
	///   release              the finger leaves the screen
	///   swipe &lt;path&gt; &lt;dx&gt; &lt;dy&gt;  a finger presses the active object at that path, drags it by dx, dy pixels and lets go (a list's scroll)
	///   hold &lt;path&gt; &lt;seconds&gt;  a finger presses the active object at that path, holds it while frames run that long, lets go
	///   show                 prints the UI on screen: each active widget's path with its text
	///   quit                 quits the player (Application.Quit)
	/// </summary>
	public class Player
	{
		private const float FrameTime = 1f / 30f;

		private readonly Settings settings;
		private readonly Stopwatch clock = new Stopwatch();
		private double lastFrame;
		private double waitUntil;
		private GameObject held;

		public Player(Settings settings)
		{
			this.settings = settings;
		}

		/// <summary>
		/// Applies the settings, then registers the "Loading" and "First" scenes and loads the first.
		/// </summary>
		public void Start()
		{
			this.settings.Apply();
			string cdn = this.settings.UpdateUrl;
			PlayerLoop.RegisterScene("Loading", () => BuildLoadingScene(cdn));
			PlayerLoop.RegisterScene("First", BuildFirstScene);
			this.clock.Start();
			PlayerLoop.LoadScene("Loading");
		}

		/// <summary>
		/// The objects of the "Loading" scene: the loading object (tagged "Loading", kept into the next scenes: its camera
		/// and the loading screen) and the resource download (MiracleDownManager, its CDN folder as the scene's value, its
		/// panels), which hands over to the program's code and the "First" scene once the resources are up to date.
		/// </summary>
		public static void BuildLoadingScene(string cdn)
		{
			GameObject loading = new GameObject("Loading");
			loading.tag = "Loading";
			Child(loading, "UICamera").AddComponent<Camera>();
			GameObject load = Child(loading, "Load");
			GameObject frame = Child(load, "UI_LoadingFrame");
			frame.AddComponent<UISprite>();
			frame.AddComponent<UISlider>();
			Child(load, "Lab_Tips").AddComponent<UILabel>();
			Child(load, "Lab_LoadingProcess").AddComponent<UILabel>();
			Child(load, "UI_LoadingBG").AddComponent<UITexture>();
			GameObject line = Child(frame, "UI_LoadingLine");
			line.AddComponent<UISprite>();
			Child(line, "Deco").AddComponent<UISprite>();
			load.SetActive(false);

			GameObject down = new GameObject("UIDownLoad");
			down.SetActive(false);
			Child(down, "IsTestDownLoadObj").SetActive(false);
			GameObject shire = Child(down, "ShirePanle");
			shire.AddComponent<UIPanel>();
			Child(shire, "GarreDexObj").AddComponent<UITexture>();
			GameObject panel = Child(down, "DownPanle");
			panel.AddComponent<UIPanel>();
			Child(panel, "loadLab").AddComponent<UILabel>();
			GameObject slider = Child(Child(panel, "Sprite"), "Slider");
			slider.AddComponent<UISprite>();
			slider.AddComponent<UISlider>();
			GameObject tips = Child(panel, "UIDownTips");
			Button(tips, "Btn");
			Child(tips, "Label_Info01").AddComponent<UILabel>();
			Child(tips, "Label_Info02").AddComponent<UILabel>();
			tips.SetActive(false);
			GameObject error = Child(panel, "ErrorDownTips");
			GameObject grid = Child(error, "Grid");
			grid.AddComponent<UIGrid>();
			Button(grid, "Btn");
			Button(grid, "RetryBtn");
			Child(error, "Label_Info02").AddComponent<UILabel>();
			error.SetActive(false);
			GameObject apple = Child(Child(panel, "AppleDownTips"), "Grid");
			Button(apple, "RetryBtn");
			Button(apple, "Btn");
			apple.transform.parent.gameObject.SetActive(false);
			GameObject exit = Child(panel, "UIExitTips");
			Button(exit, "UI_Btn_OK");
			Button(exit, "UI_Btn_Cancel");
			exit.SetActive(false);
			down.AddComponent<MiracleDownManager>().cdnRoot = cdn;
			down.SetActive(true);
		}

		private static void Button(GameObject parent, string name)
		{
			GameObject button = Child(parent, name);
			button.AddComponent<UISprite>();
			button.AddComponent<BoxCollider>();
		}

		/// <summary>
		/// The objects of the "First" scene. The loading object came from the "Loading" scene with the program's code
		/// (DllManager, which added SDKController); no SDK is here, so SDKController is set for account login.
		/// </summary>
		public static void BuildFirstScene()
		{
			GameObject.FindGameObjectWithTag("Loading").GetComponent<SDKController>().UseSDKModle = false;

			// The UI root: its camera (orthographic, as NGUI's is), the logo, the UI pool and the panels' parent.
			GameObject root = new GameObject("UIRoot");
			root.tag = "Root";
			root.layer = LayerMask.NameToLayer("UI");
			GameObject uiCamera = Child(root, "Camera");
			uiCamera.AddComponent<Camera>().orthographic = true;
			uiCamera.AddComponent<UICamera>();
			Child(root, "Logo").AddComponent<UITexture>();
			Child(root, "PoolManagerUI");
			Child(root, "PanelRoot").AddComponent<UIPanel>();

			// The game manager: the base model, the models' parent, the main (tagged as Unity tags it: Camera.main) and top cameras.
			GameObject gameManager = new GameObject("GameManager");
			gameManager.tag = "GameManager";
			Child(gameManager, "BaseModel");
			Child(gameManager, "Parent");
			GameObject cameras = Child(gameManager, "Camera");
			GameObject mainCamera = Child(cameras, "Main Camera");
			mainCamera.tag = "MainCamera";
			mainCamera.AddComponent<Camera>();
			mainCamera.AddComponent<AudioListener>();
			Child(cameras, "TopCamera").AddComponent<Camera>();

			// The 3D UI root: the camera that renders models into the UI, and the models' parent.
			GameObject root3d = new GameObject("Root3d");
			root3d.tag = "Root3d";
			GameObject camera3d = Child(root3d, "Camera");
			camera3d.AddComponent<Camera>();
			Child(camera3d, "Parent");
		}

		private static GameObject Child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name);
			go.layer = parent.layer;
			go.transform.SetParent(parent.transform, false);
			return go;
		}

		/// <summary>
		/// One frame with the real time passed since the last one. False once the program has quit.
		/// </summary>
		public bool RunFrame()
		{
			double now = this.clock.Elapsed.TotalSeconds;
			float dt = (float)(now - this.lastFrame);
			this.lastFrame = now;
			return PlayerLoop.RunFrame(dt);
		}

		/// <summary>
		/// Runs frames in real time until the program quits, playing the input lines one a frame
		/// (a "wait" holds the next ones back). The end of the input leaves the program running.
		/// </summary>
		public void Run(TextReader input, TextWriter output)
		{
			ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
			Thread reader = new Thread(() =>
			{
				string l;
				while ((l = input.ReadLine()) != null)
				{
					lines.Enqueue(l);
				}
			});
			reader.IsBackground = true;
			reader.Start();

			while (true)
			{
				// A line is played after the frame that follows its coming, which has handled what the program received before it.
				string line = null;
				if (this.clock.Elapsed.TotalSeconds >= this.waitUntil)
				{
					if (this.held != null)
					{
						UICamera.Notify(this.held, "OnPress", false);
						this.held = null;
					}
					lines.TryDequeue(out line);
				}
				if (!this.RunFrame())
				{
					return;
				}
				if (line != null)
				{
					string shown = this.Do(line);
					if (shown != null)
					{
						output.Write(shown);
						output.Flush();
					}
				}
				double rest = FrameTime - (this.clock.Elapsed.TotalSeconds - this.lastFrame);
				if (rest > 0)
				{
					Thread.Sleep(TimeSpan.FromSeconds(rest));
				}
			}
		}

		/// <summary>
		/// Plays one input line; answers what it prints (or null).
		/// </summary>
		public string Do(string line)
		{
			string[] parts = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0 || parts[0].StartsWith("#"))
			{
				return null;
			}
			switch (parts[0])
			{
				case "click":
					if (parts.Length < 2)
					{
						break;
					}
					// "<path> @ <x> <y>": the point on the screen (pixels from the lower left) that the click taps, a form no path holds.
					string clicked = line.Trim().Substring(5).Trim();
					int at = clicked.LastIndexOf(" @ ");
					float x = 0, y = 0;
					if (at >= 0)
					{
						string[] point = clicked.Substring(at + 3).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
						if (point.Length != 2 || !float.TryParse(point[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
							|| !float.TryParse(point[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
						{
							break;
						}
						Input.Tap(new Vector2(x, y));
						clicked = clicked.Substring(0, at).Trim();
					}
					return this.Click(clicked) ? null : "no active object " + line.Trim().Substring(5).Trim() + "\n";
				case "type":
					if (parts.Length < 2)
					{
						break;
					}
					return this.Type(parts[1], parts.Length > 2 ? parts[2] : "") ? null : "no active input " + parts[1] + "\n";
				case "wait":
					float seconds;
					if (parts.Length < 2 || !float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
					{
						break;
					}
					this.waitUntil = this.clock.Elapsed.TotalSeconds + seconds;
					return null;
				case "press":
				case "drag":
					string[] xy = parts.Length > 2 ? (parts[1] + " " + parts[2]).Split(' ') : new string[0];
					if (xy.Length != 2 || !float.TryParse(xy[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
						|| !float.TryParse(xy[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
					{
						break;
					}
					if (parts[0] == "press")
					{
						Input.PressTouch(0, new Vector2(x, y));
					}
					else
					{
						Input.DragTouch(0, new Vector2(x, y));
					}
					return null;
				case "release":
					Input.ReleaseTouch(0);
					return null;
				case "swipe":
					string[] by = parts.Length > 2 ? parts[2].Split(' ') : new string[0];
					GameObject swiped = parts.Length > 1 ? Find(parts[1]) : null;
					if (by.Length != 2 || !float.TryParse(by[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
						|| !float.TryParse(by[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
					{
						break;
					}
					if (swiped == null)
					{
						return "no active object " + parts[1] + "\n";
					}
					UICamera.Notify(swiped, "OnPress", true);
					UICamera.Notify(swiped, "OnDrag", new Vector2(x, y));
					UICamera.Notify(swiped, "OnPress", false);
					return null;
				case "hold":
					GameObject pressed = parts.Length > 2 ? Find(parts[1]) : null;
					if (parts.Length < 3 || !float.TryParse(parts[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
					{
						break;
					}
					if (pressed == null)
					{
						return "no active object " + parts[1] + "\n";
					}
					UICamera.Notify(pressed, "OnPress", true);
					this.held = pressed;
					// Counted on the frames' clock, from the frame the press came in.
					this.waitUntil = this.lastFrame + seconds;
					return null;
				case "show":
					return this.Show();
				case "quit":
					Application.Quit();
					return null;
			}
			return "unknown input: " + line + " (click <path> [@ <x> <y>], type <path> <text>, wait <seconds>, press <x> <y>, drag <x> <y>, release, swipe <path> <dx> <dy>, hold <path> <seconds>, show, quit)\n";
		}

		/// <summary>
		/// An OnClick to the active object at the path (names from a scene root, separated by '/').
		/// </summary>
		public bool Click(string path)
		{
			GameObject go = Find(path);
			if (go == null)
			{
				return false;
			}
			UICamera.Notify(go, "OnClick", null);
			return true;
		}

		/// <summary>
		/// The active object at the path; a name written "name[text]" is the active child of that name that shows the text (in a
		/// label of its own or inside it), as the rows of a list may share one name.
		/// </summary>
		private static GameObject Find(string path)
		{
			int open = path.IndexOf('[');
			int close = open < 0 ? -1 : path.IndexOf(']', open);
			if (close < 0)
			{
				return GameObject.Find("/" + path);
			}
			int cut = path.LastIndexOf('/', open);
			GameObject parent = GameObject.Find("/" + path.Substring(0, cut));
			string name = path.Substring(cut + 1, open - cut - 1);
			string text = path.Substring(open + 1, close - open - 1);
			for (int i = 0; parent != null && i < parent.transform.childCount; i++)
			{
				Transform row = parent.transform.GetChild(i);
				if (row.name == name && row.gameObject.activeInHierarchy && Array.Exists(row.GetComponentsInChildren<UILabel>(), (l) => l.text == text))
				{
					Transform found = close + 1 < path.Length ? row.Find(path.Substring(close + 2)) : row;
					return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
				}
			}
			return null;
		}

		/// <summary>
		/// Selects the input at the path, types backspaces over its text and then the new text, and
		/// deselects it, as a player does on the keyboard.
		/// </summary>
		public bool Type(string path, string text)
		{
			GameObject go = GameObject.Find("/" + path);
			UIInput field = go != null ? First<UIInput>(go.transform) : null;
			if (field == null)
			{
				return false;
			}
			UICamera.Notify(go, "OnSelect", true);
			UICamera.Notify(go, "OnInput", new string('\b', field.value.Length) + text);
			UICamera.Notify(go, "OnSelect", false);
			return true;
		}

		/// <summary>
		/// The UI on screen: each active widget, button or input under a scene root, with its path
		/// and text; objects moved off the screen (as hidden panels are) are left out, a grid's rows kept.
		/// </summary>
		public string Show()
		{
			StringBuilder sb = new StringBuilder("--- screen ---\n");
			foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			{
				if (t.parent == null && t.gameObject.activeInHierarchy)
				{
					ShowTree(t, t.name, sb);
				}
			}
			sb.Append("--- end ---\n");
			return sb.ToString();
		}

		private static T First<T>(Transform t) where T : Component
		{
			T[] all = t.GetComponents<T>();
			return all.Length > 0 ? all[0] : null;
		}

		private static void ShowTree(Transform t, string path, StringBuilder sb)
		{
			// A grid's rows lie where its layout puts them, however long the list (the player scrolls to them).
			Vector3 p = t.localPosition;
			bool row = t.parent != null && First<UIGrid>(t.parent) != null;
			if (!row && (Mathf.Abs(p.x) >= 2000f || Mathf.Abs(p.y) >= 2000f))
			{
				return;
			}
			// GetComponents looks without adding (GetComponent inside a placeholder would add).
			UIInput input = First<UIInput>(t);
			UILabel label = First<UILabel>(t);
			bool clickable = First<UIButton>(t) != null || First<UIEventListener>(t) != null
				|| First<UIToggle>(t) != null || First<Collider>(t) != null;
			if (input != null)
			{
				sb.Append(path).Append(" [input] \"").Append(input.value).Append("\"\n");
			}
			else if (clickable)
			{
				UILabel[] inside = t.GetComponentsInChildren<UILabel>();
				UILabel text = label != null ? label : inside.Length > 0 ? inside[0] : null;
				sb.Append(path).Append(" [button] \"").Append(text != null ? text.text : "").Append("\"\n");
			}
			else if (label != null && !string.IsNullOrEmpty(label.text))
			{
				sb.Append(path).Append(" \"").Append(label.text).Append("\"\n");
			}
			for (int i = 0; i < t.childCount; i++)
			{
				Transform child = t.GetChild(i);
				if (child.gameObject.activeSelf)
				{
					ShowTree(child, path + "/" + child.name, sb);
				}
			}
		}
	}
}
