// Stand-in for the Unity player's loop: the scene, its frames, the levels that the host registers,
// keyboard and mouse lines read from standard input, and the screen printed as text.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string levelToLoad;
		private static Dictionary<string, int> shownLabels = new Dictionary<string, int>();

		// Clears the scene and builds the level, or logs an error and keeps the scene.
		public static void loadLevel(string level) {
			if (!levels.ContainsKey(level)) {
				Debug.Log("Level '" + level + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject sceneObject in scene.ToArray()) sceneObject.destroy();
			RenderSettings.skybox = null;
			levels[level]();
		}

		// About 30 frames a second, each taking at most one line of input, until the input ends.
		public static void run() {
			var lines = new BlockingCollection<string>();
			new Thread(() => {
				for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);
				lines.CompleteAdding();
			}).Start();
			while (!lines.IsCompleted) {
				string line;
				if (lines.TryTake(out line)) input(line);
				else frame();
				Thread.Sleep(33);
			}
		}

		// click X Y, drag DX DY, scroll D; an empty line prints the screen; any other line is typed, then Return.
		public static void input(string line) {
			string[] words = line.Split(' ');
			float[] numbers = new float[2];
			bool mouse = words.Length == (words[0] == "scroll" ? 2 : 3)
				&& Enumerable.Range(1, words.Length - 1).All(i => float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i - 1]));
			switch (mouse ? words[0] : "") {
				case "click": GUI.click = new Vector3(numbers[0], numbers[1], 0); break;
				case "drag":
					Input.leftButton = true;
					Input.axes["Mouse X"] = numbers[0];
					Input.axes["Mouse Y"] = numbers[1];
					break;
				case "scroll": Input.axes["Mouse ScrollWheel"] = numbers[0]; break;
				default:
					if (line.Length == 0) break;
					GUI.typed = line;
					frame();
					Event.current.keyCode = KeyCode.Return;
					break;
			}
			frame();
			if (line.Length == 0) printScreen();
		}

		public static void frame() {
			GUI.labels.Clear();
			List<MonoBehaviour> behaviours = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
				behaviour.started = true;
				send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) send(behaviour, "Update");
			foreach (MonoBehaviour behaviour in behaviours) if (behaviour) behaviour.resumeCoroutines();
			foreach (MonoBehaviour behaviour in behaviours) send(behaviour, "LateUpdate");
			foreach (MonoBehaviour behaviour in behaviours) send(behaviour, "OnGUI");

			// Each label as it appears, counting repeats of the same text.
			var counts = new Dictionary<string, int>();
			foreach (string label in GUI.labels) {
				counts[label] = counts.GetValueOrDefault(label) + 1;
				if (counts[label] > shownLabels.GetValueOrDefault(label)) Console.WriteLine(label);
			}
			shownLabels = counts;

			GUI.click = null;
			GUI.typed = null;
			Input.axes.Clear();
			Input.leftButton = false;
			Event.current.keyCode = KeyCode.None;
			string level = levelToLoad;
			levelToLoad = null;
			if (level != null) loadLevel(level);
		}

		// One step of a coroutine; an exception ends it.
		internal static bool step(IEnumerator routine) {
			try {
				return routine.MoveNext();
			} catch (Exception e) {
				log(e);
				return false;
			}
		}

		private static void send(MonoBehaviour behaviour, string message) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (!behaviour || method == null) return;
			try {
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			} catch (Exception e) {
				log(e);
			}
		}

		// As Unity logs an exception in a script, which goes on with the next one.
		private static void log(Exception e) {
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}

		private static void printScreen() {
			Camera camera = Camera.main;
			Console.WriteLine("Screen " + Screen.width + "x" + Screen.height + ", fullScreen " + Screen.fullScreen + ", skybox " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none") + ", field of view " + (camera ? camera.fieldOfView.ToString(CultureInfo.InvariantCulture) : "none"));
			foreach (GameObject root in scene.Where(o => o.transform.parent == null)) print(root.transform, "");
		}

		private static void print(Transform node, string indent) {
			GameObject o = node.gameObject;
			Vector3 p = node.position;
			Renderer renderer = o.renderer;
			Console.WriteLine(indent + o.name + " [" + o.tag + "] " + string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", p.x, p.y, p.z)
				+ (renderer && renderer.material ? " material " + renderer.material.name : "") + (o.light ? " light " + o.light.type : ""));
			foreach (Transform child in node.children) print(child, indent + "  ");
		}
	}
}
