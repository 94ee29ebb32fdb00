// Stand-in for UnityEngine.SystemInfo, QualitySettings and RenderSettings: values kept as data.
using System;
using System.IO;

namespace UnityEngine
{
	public static class SystemInfo
	{
		// a stable id for this machine, kept beside the persistent data
		public static string deviceUniqueIdentifier
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "device-id");
				if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(file).Trim();
			}
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
	}
}
