// Stand-in for the Unity engine's services: Input, Screen, Application, Debug, PlayerPrefs, WWW,
// audio, cameras, renderers and the Android bridge classes. Only what the scripts call.
// Settings: UNITY_PREFS, the PlayerPrefs file (default PlayerPrefs.txt in the working folder);
// UNITY_SCREEN, the screen size as WIDTHxHEIGHT (default 800x480).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }
	public enum SystemLanguage { English }

	// What the host sets from the player's input.
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static int touchCount;
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		/// <summary>
		/// An axis with no entry gives 0 here; Unity throws an ArgumentException for an axis that
		/// is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Screen
	{
		public static int width = Size(0, 800), height = Size(1, 480);
		public static int sleepTimeout;
		static int Size(int i, int fallback)
		{
			string s = Environment.GetEnvironmentVariable("UNITY_SCREEN");
			return s == null ? fallback : int.Parse(s.Split('x')[i]);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Always English here; Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public static class Resources
	{
		/// <summary>
		/// Does nothing and gives null; Unity unloads unused assets and returns an AsyncOperation.
		/// </summary>
		public static object UnloadUnusedAssets() { return null; }
	}

	public class UnityException : Exception { }

	// Kept in a file, so that they last from run to run.
	public static class PlayerPrefs
	{
		static string path = Environment.GetEnvironmentVariable("UNITY_PREFS") ?? "PlayerPrefs.txt";
		static Dictionary<string, int> values = Load();
		static Dictionary<string, int> Load()
		{
			Dictionary<string, int> d = new Dictionary<string, int>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0) d[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
				}
			return d;
		}
		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(path, lines);
		}
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		/// <summary>
		/// The file is rewritten on every set; Unity keeps changes in memory until PlayerPrefs.Save
		/// or quitting.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	// A real HTTP GET.
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		static List<Task> inFlight = new List<Task>();
		Task<string> request;
		string mError;

		public WWW(string url)
		{
			request = Get(url);
			inFlight.Add(request);
		}
		async Task<string> Get(string url)
		{
			try
			{
				HttpResponseMessage response = await client.GetAsync(url);
				string body = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) mError = (int)response.StatusCode + " " + response.ReasonPhrase;
				return body;
			}
			catch (Exception e) { mError = e.Message; return ""; }
		}
		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return isDone ? mError : null; } }
		public string text { get { return isDone ? request.Result : ""; } }
		/// <summary>
		/// Only 0 or 1 here; Unity gives values in between while a download runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }

		// In fast mode a frame waits for the requests in flight, so that the frames, which then
		// take no real time, do not outrun them.
		internal static void WaitForRequests()
		{
			foreach (Task t in inFlight) t.Wait(TimeSpan.FromSeconds(15));
			inFlight.Clear();
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Logs each clip it starts.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		float started;
		public bool isPlaying { get { return playing && (loop || clip == null || Time.frameCount * Engine.frameTime - started < clip.length); } }
		public void Play()
		{
			playing = true;
			started = Time.frameCount * Engine.frameTime;
			Debug.Log("sound " + (clip == null ? "(none)" : clip.name) + (loop ? " (loop)" : ""));
		}
		public void Stop() { playing = false; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.inScene && go.tag == "MainCamera" && go.activeInHierarchy) return c;
				}
				return null;
			}
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((p.x / (p.z * tan * aspect) + 1f) * 0.5f * Screen.width, (p.y / (p.z * tan) + 1f) * 0.5f * Screen.height, p.z);
		}
	}

	public class Material
	{
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	// The bridge to Java: classes are looked up by their Java name among the stand-in's classes
	// (stubs/Android.cs), and calls go to their methods.
	public class AndroidJavaObject
	{
		internal object instance;
		internal Type type;
		internal AndroidJavaObject() { }
		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return (ReturnType)Invoke(methodName, args); }
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			object value = type.GetField(fieldName, BindingFlags.Static | BindingFlags.Public).GetValue(null);
			if (typeof(FieldType) == typeof(AndroidJavaObject)) return (FieldType)(object)new AndroidJavaObject { instance = value, type = value.GetType() };
			return (FieldType)value;
		}
		object Invoke(string methodName, object[] args)
		{
			Type[] types = Array.ConvertAll(args, a => a.GetType());
			return type.GetMethod(methodName, types).Invoke(instance, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { type = typeof(AndroidJavaObject).Assembly.GetType(className, true); }
	}
}
