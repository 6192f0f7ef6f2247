// Stand-in for the Android device's Java side: registers the Java classes the game calls through
// AndroidJavaClass/AndroidJavaObject, and mounts the device's storage card, a folder here.
// Nothing of the device, the store or the portal service can be had here; see each file.
using System;
using System.IO;
using UnityEngine;

public static class AndroidDevice
{
	// The package of the game on the device (a placeholder: the project does not name it).
	public const string PackageName = "com.example.daughtergame";
	public const int VersionCode = 1;

	// Called once by the start program before the first scene. A test may call it again for a
	// fresh device: answers not yet delivered are dropped and the billing switch is cleared (the
	// portal's member, its achievements and the game's link to it stay, as a server keeps them).
	public static void RegisterAll()
	{
		JavaMessages.Clear();
		StoreBilling.Clear();
		AndroidJavaStandIn.Register("com.unity3d.player.UnityPlayer", () => new UnityPlayerStandIn());
		AndroidJavaStandIn.Register("com.pmangplus.unity3d.PPFacade", () => new PmangPlusFacade());
		MountStorage();
	}

	// The device's own storage: GAME_PERSISTENT_DATA_PATH when a test sets it (each test its own
	// device), else the working directory (the parent of Application.persistentDataPath).
	public static string StorageRoot
	{
		get
		{
			string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
			return string.IsNullOrEmpty(path) ? Directory.GetCurrentDirectory() : path;
		}
	}

	// The storage card: a folder under the device's own storage.
	public static string MountStorage()
	{
		string card = Path.Combine(StorageRoot, "mnt", "sdcard", "android");
		Directory.CreateDirectory(card);
		return card;
	}
}
