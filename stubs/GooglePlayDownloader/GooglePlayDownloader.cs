// Stand-in for the Google Play OBB downloader plug-in (APK expansion files). The device is this
// machine: the expansion folder is <device storage>/mnt/sdcard/android/obb/<package>, where the
// device storage is GAME_PERSISTENT_DATA_PATH when a test sets it, else the working directory
// (see AndroidDevice.StorageRoot). A file main.<version>.<package>.obb there is the main OBB;
// FetchOBB puts a blank one there, as the store's download would (the art is not in the project).
using System.IO;
using UnityEngine;

public class GooglePlayDownloader
{
	public static bool RunningOnAndroid()
	{
		return true;
	}

	// The expansion folder of the package on the storage card (the card is mounted first).
	public static string GetExpansionFilePath()
	{
		return Path.Combine(AndroidDevice.MountStorage(), "obb", AndroidDevice.PackageName);
	}

	public static string GetMainOBBPath(string expansionFilePath)
	{
		return Existing(expansionFilePath, "main");
	}

	public static string GetPatchOBBPath(string expansionFilePath)
	{
		return Existing(expansionFilePath, "patch");
	}

	// The store's download of the main OBB: done at once.
	public static void FetchOBB()
	{
		string folder = GetExpansionFilePath();
		Directory.CreateDirectory(folder);
		string file = Path.Combine(folder, FileName("main"));
		if (!File.Exists(file)) File.WriteAllBytes(file, new byte[0]);
		Debug.Log("GooglePlayDownloader.FetchOBB: main OBB at " + file);
	}

	static string FileName(string kind)
	{
		return kind + "." + AndroidDevice.VersionCode + "." + AndroidDevice.PackageName + ".obb";
	}

	static string Existing(string expansionFilePath, string kind)
	{
		if (expansionFilePath == null) return null;
		string file = Path.Combine(expansionFilePath, FileName(kind));
		return File.Exists(file) ? file : null;
	}
}
