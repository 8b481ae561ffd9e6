/*
 * Stands in for the Unity engine: Resources reads <path>.json (a prefab or a ScriptableObject),
 * <path>.png (Texture2D) or <path>.wav (AudioClip) from the resource folders: those the host adds,
 * then the Resources folder beside the running program. A loaded asset is kept, as Unity keeps it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly List<string> Folders = new List<string>();
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type)
		{
			string extension = typeof(Texture2D).IsAssignableFrom(type) ? ".png" : typeof(AudioClip).IsAssignableFrom(type) ? ".wav" : ".json";
			string file = find(path + extension) ?? (type == typeof(Object) ? find(path + ".png") ?? find(path + ".wav") : null);
			if (file == null)
				return null;
			if (!loaded.TryGetValue(file + type, out Object asset))
			{
				asset = read(file, type);
				asset.name = Path.GetFileNameWithoutExtension(file);
				loaded[file + type] = asset;
			}
			if (asset is GameObject prefab && typeof(Component).IsAssignableFrom(type))
				return prefab.GetComponent(type);
			return asset;
		}

		public static void UnloadUnusedAssets()
		{
		}

		static string find(string relativePath)
		{
			List<string> folders = new List<string>(Folders);
			folders.Add(Path.Combine(AppContext.BaseDirectory, "Resources"));
			foreach (string folder in folders)
			{
				string file = Path.Combine(folder, relativePath);
				if (File.Exists(file))
					return file;
			}
			return null;
		}

		static Object read(string file, Type type)
		{
			switch (Path.GetExtension(file))
			{
				case ".png":
					return new Texture2D();
				case ".wav":
					return new AudioClip(File.ReadAllBytes(file));
			}
			string json = File.ReadAllText(file);
			if (typeof(ScriptableObject).IsAssignableFrom(type))
				return (Object)JsonSerializer.Deserialize(json, type, Prefab.Options);
			return Prefab.Build(JsonDocument.Parse(json).RootElement, null, false);
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, Prefab.Options);
		}
	}
}
