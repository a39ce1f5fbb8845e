/*
 * Assets come from files on disk rather than from Unity's packed build; only .png, .ttf, .mat and
 * .txt load, and other files give null.
 */
using System;
using System.IO;

// Stand-in for the engine's Resources: assets from the Resources folder beside the game, by file type.
namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", path);
			string folder = Path.GetDirectoryName(file);
			if (!Directory.Exists(folder)) return null;
			foreach (string found in Directory.GetFiles(folder, Path.GetFileName(file) + ".*"))
			{
				Object asset = Asset(found);
				if (asset != null && type.IsInstanceOfType(asset))
				{
					asset.name = Path.GetFileNameWithoutExtension(found);
					return asset;
				}
			}
			return null;
		}

		private static Object Asset(string file)
		{
			switch (Path.GetExtension(file))
			{
			case ".png":
				return Texture2D.FromPNG(File.ReadAllBytes(file));
			case ".ttf":
				return new Font();
			case ".mat":
				return new Material();
			case ".txt":
				return new TextAsset(File.ReadAllText(file));
			}
			return null;
		}
	}
}
