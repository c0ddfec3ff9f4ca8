// Stand-in for the Unity player, not Unity itself: it runs frames as Unity does and lets a person
// play from a terminal with `tap NAME` and `wait SECONDS`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		static List<IEnumerator> coroutines = new List<IEnumerator>();

		public static void Run(int level)
		{
			PlayerPrefs.file = "playerprefs.txt";
			PlayerPrefs.Load();
			Open(level);
			for (string line = ""; line != null && !Application.quitting; line = Console.ReadLine())
			{
				Do(line.Trim());
				Console.WriteLine("--");
				foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy))
				{
					if (g.GetComponent(typeof(TextMesh)) is TextMesh t) Console.WriteLine(g.name + ": " + t.text);
					if (g.GetComponent(typeof(MeshRenderer)) is MeshRenderer r && r.enabled)
						Console.WriteLine(g.name + " [" + r.material.mainTexture.name + (r.material.mainTextureScale.x != 1 ? " x" + r.material.mainTextureScale.x : "") + "]");
				}
			}
			if (!Application.quitting) Application.Quit();
		}

		public static void Open(int level) { Application.LoadLevel(level); Load(); }

		public static void Do(string command)
		{
			string[] words = command.Split(' ', 2);
			GameObject target = GameObject.Find(words.Last());
			if (words[0] == "tap" && target != null)
			{
				Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
				Input.tapped = true;
				Frame();
			}
			else if (words[0] == "wait" && double.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
				for (int i = 0; i < Math.Round(seconds * 30); i++) Frame();
			else if (command != "") Console.WriteLine("not on screen, or unknown: " + command);
		}

		/// <summary>Starts and updates what could run as the frame began, then resumes coroutines.</summary>
		static void Frame()
		{
			// Each frame lasts a fixed 1/30 second, where Unity's frame times vary.
			Time.unscaledDeltaTime = 1f / 30;
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			var behaviours = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Runs).ToList();
			foreach (MonoBehaviour m in behaviours.Where(m => Runs(m) && !m.started))
			{
				m.started = true;
				if (m.GetType().GetMethod("Start")?.Invoke(m, null) is IEnumerator routine && routine.MoveNext()) coroutines.Add(routine);
			}
			foreach (MonoBehaviour m in behaviours.Where(m => Runs(m) && m.started)) m.GetType().GetMethod("Update")?.Invoke(m, null);
			// Each coroutine resumes once a frame whatever it yielded, while Unity honours waits
			// such as WaitForSeconds.
			coroutines.RemoveAll(routine => !routine.MoveNext());
			Input.tapped = false;
			if (Application.levelToLoad >= 0) Load();
		}

		/// <summary>The scene's objects go, the level asked for is built and its first frame runs.</summary>
		static void Load()
		{
			GameObject.scene.ForEach(g => g.destroyed = true);
			GameObject.scene.Clear();
			coroutines.Clear();
			Application.loadedLevel = Application.levelToLoad;
			Application.levelToLoad = -1;
			Application.levels[Application.loadedLevel]();
			Frame();
		}

		static bool Runs(MonoBehaviour m) => m.enabled && m.gameObject.activeInHierarchy;
	}
}
