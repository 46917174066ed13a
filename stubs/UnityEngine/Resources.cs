// Stand-in for the Unity engine (UnityEngine): Resources, TextAsset, PlayerPrefs. Assets are the files of the
// Resources folder beside the program; PlayerPrefs are kept in a file, so saved progress survives a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		static Dictionary<string, string> dicFiles;
		internal static bool bLoadingPrefab;

		/// <summary>The Resources folder: beside the program unless the host says.</summary>
		public static string strFolder = Path.Combine(AppContext.BaseDirectory, "Resources");

		static Dictionary<string, string> files()
		{
			if (dicFiles != null) { return dicFiles; }
			dicFiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (Directory.Exists(strFolder))
			{
				foreach (string f in Directory.GetFiles(strFolder, "*", SearchOption.AllDirectories))
				{
					string rel = Path.GetRelativePath(strFolder, f).Replace('\\', '/');
					dicFiles[rel.Substring(0, rel.Length - Path.GetExtension(rel).Length)] = f;
				}
			}
			return dicFiles;
		}

		/// <summary>
		/// An asset by path, case-insensitive: a text file is a TextAsset; a placeholder (.prefab) a blank prefab
		/// with the asset's own name, the tag its "tag:" line gives and the children its "inactive:" lines name
		/// starting inactive; a path with no file a blank prefab named by its last part (missing art).
		/// </summary>
		public static Object Load(string path)
		{
			if (files().TryGetValue(path, out string file))
			{
				if (Path.GetExtension(file) != ".prefab") { return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) }; }
				GameObject prefab = blankPrefab(Path.GetFileNameWithoutExtension(file));
				foreach (string line in File.ReadAllLines(file))
				{
					if (line.StartsWith("tag:")) { prefab.tag = line.Substring(4).Trim(); }
					if (line.StartsWith("inactive:")) { prefab.transform.Find(line.Substring(9).Trim()).gameObject.SetActive(false); }
				}
				return prefab;
			}
			return blankPrefab(path.Split('/').Last());
		}

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(AudioClip)) { return new AudioClip { name = path.Split('/').Last() } as T; }
			return Load(path) as T;
		}

		static GameObject blankPrefab(string name)
		{
			bLoadingPrefab = true;
			GameObject go = GameObject.blank(name);
			bLoadingPrefab = false;
			return go;
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> dicValues;

		/// <summary>The file the values are kept in.</summary>
		public static string strFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		/// <summary>Forgets what was read, so the next call reads the file again (a restart).</summary>
		public static void reload() { dicValues = null; }

		static Dictionary<string, string> values()
		{
			if (dicValues != null) { return dicValues; }
			dicValues = new Dictionary<string, string>();
			if (File.Exists(strFile))
			{
				foreach (string line in File.ReadAllLines(strFile))
				{
					int i = line.IndexOf('=');
					if (i > 0) { dicValues[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1)); }
				}
			}
			return dicValues;
		}

		public static bool HasKey(string key) { return values().ContainsKey(key); }
		public static string GetString(string key) { return values().TryGetValue(key, out string v) ? v : ""; }
		public static int GetInt(string key) { return values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
		public static void SetString(string key, string value) { values()[key] = value; Save(); }
		public static void SetInt(string key, int value) { values()[key] = value.ToString(); Save(); }

		public static void Save()
		{
			File.WriteAllLines(strFile, values().Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value)));
		}
	}
}
