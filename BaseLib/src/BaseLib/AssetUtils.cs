/*
 * Looks up asset folder contents through an AssetManager, either testing one name against a
 * folder's listing or returning that listing sorted.
 */
using System;
using Android.Content.Res;

namespace BaseLib 
{
 public class AssetUtils
 {
	public static bool exists(string fileName, string path, AssetManager assetManager) {
		foreach (string checkFileName in assetManager.List(path)) {
			if (checkFileName.Equals(fileName))
				return true;
		}
		return false;
	}

	public static string [] list(string path, AssetManager assetManager)
	{
		string[] aFiles = assetManager.List(path);

		Array.Sort (aFiles);

		return aFiles;
	}
 }
}
