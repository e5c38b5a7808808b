//Stand-in for the Unity engine's Input, Time, Screen, GUI, PlayerPrefs and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	/// <summary>
	/// Only six keys here, numbered 0 to 5; Unity's KeyCode has many more, with other numbers such
	/// as 32 for Space.
	/// </summary>
	public enum KeyCode { None, Backspace, Space, LeftShift, Mouse0, Mouse1 }

	public static class Input {
		private static Dictionary<string, float> axes = new Dictionary<string, float>();
		private static HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		private static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static float GetAxis(string axisName){
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}
		public static bool GetKey(KeyCode key){
			return held.Contains(key);
		}
		//True in the frame the key goes down
		public static bool GetKeyDown(KeyCode key){
			return down.Contains(key);
		}
		//Stand-in only: what the example holds
		public static void SetAxis(string axisName, float value){
			axes[axisName] = value;
		}
		public static void SetKey(KeyCode key, bool pressed){
			if(pressed){
				held.Add(key);
			}else{
				held.Remove(key);
			}
		}
		internal static void NextFrame(){
			down = new HashSet<KeyCode>(held);
			down.ExceptWith(heldBefore);
			heldBefore = new HashSet<KeyCode>(held);
		}
		internal static void Reset(){
			axes.Clear();
			held.Clear();
			heldBefore.Clear();
			down.Clear();
		}
	}

	public static class Time {
		/// <summary>
		/// Every frame lasts exactly a thirtieth of a second here, while Unity measures each
		/// frame's real time.
		/// </summary>
		public static float deltaTime { get{ return Loop.frameTime; } }
		public static float time { get{ return Loop.frameCount * Loop.frameTime; } }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
		public static bool lockCursor = false;
	}

	public static class GUI {
		//Stand-in only: what this frame's OnGUI drew
		public static List<string> labels = new List<string>();
		public static GUISkin skin;
		public static Color color = new Color(1, 1, 1, 1);

		public static void Label(Rect position, string text, string style){
			labels.Add(text + " at (" + position.x + ", " + position.y + ", " + position.width + ", " + position.height + ")");
		}
	}

	//Kept in a small file so a later run reads what an earlier one saved
	public static class PlayerPrefs {
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Path.GetTempPath(), "unity-standin-playerprefs.txt");
		private static Dictionary<string, int> prefs;
		private static string loadedPath;

		private static Dictionary<string, int> Prefs(){
			if(loadedPath != path){
				loadedPath = path;
				prefs = new Dictionary<string, int>();
				if(File.Exists(path)){
					foreach(string line in File.ReadAllLines(path)){
						string[] kv = line.Split('=');
						prefs[kv[0]] = int.Parse(kv[1]);
					}
				}
			}
			return prefs;
		}
		public static int GetInt(string key){
			int v;
			return Prefs().TryGetValue(key, out v) ? v : 0;
		}
		public static void SetInt(string key, int value){
			// Each SetInt rewrites the file at once; Unity keeps changes in memory until
			// PlayerPrefs.Save or quitting.
			Prefs()[key] = value;
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, int> kv in prefs){
				lines.Add(kv.Key + "=" + kv.Value);
			}
			File.WriteAllLines(path, lines);
		}
		public static void DeleteAll(){
			Prefs().Clear();
			File.Delete(path);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.Error.WriteLine(message);
		}
		public static void LogError(object message){
			Console.Error.WriteLine("Error: " + message);
		}
		public static void DrawLine(Vector3 start, Vector3 end){
		}
	}
}
