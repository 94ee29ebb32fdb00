// Stand-in for UnityEngine.Application: paths come from environment settings (UNITY_PERSISTENT_DATA_PATH, UNITY_DATA_PATH),
// defaulting under the working folder; Quit ends the frame loop.
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, PS4 = 25, XboxOne = 27, Switch = 32 }
	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		/// <summary>
		/// Each read creates the folder if it is missing, even for dataPath, which Unity only
		/// reports.
		/// </summary>
		static string Setting(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			string path = Path.GetFullPath(string.IsNullOrEmpty(v) ? fallback : v);
			Directory.CreateDirectory(path);
			return path;
		}

		public static string persistentDataPath { get { return Setting("UNITY_PERSISTENT_DATA_PATH", "PersistentData"); } }
		public static string dataPath { get { return Setting("UNITY_DATA_PATH", "Data"); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string temporaryCachePath { get { return Setting("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(Path.GetTempPath(), "unity-standin")); } }
		/// <summary>
		/// These are fixed values, unlike Unity, which reports the running platform and state.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return false; } }
		public static bool isFocused { get { return true; } }
		public static string version { get { return "1.0.0"; } }
		public static string unityVersion { get { return "2020.3.0f1"; } }
		public static string productName { get { return "Game"; } }
		public static string companyName { get { return "Game"; } }
		public static string identifier { get { return "game"; } }
		/// <summary>
		/// Settable here and starting at Japanese; Unity's is read-only and follows the operating
		/// system.
		/// </summary>
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.Japanese;
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		public static event Action quitting;
		internal static void Log(string message, string stackTrace, LogType type) { logMessageReceived?.Invoke(message, stackTrace, type); }

		public static void Quit() { Quit(0); }
		/// <summary>
		/// The exit code is never used, unlike Unity.
		/// </summary>
		public static void Quit(int exitCode)
		{
			if (Loop.QuitRequested) return;
			Loop.QuitRequested = true;
			Loop.Broadcast("OnApplicationQuit");
			quitting?.Invoke();
			PlayerPrefs.Save();
		}
		/// <summary>
		/// Only logged; Unity opens the URL.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}
}
