using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// What BundleLoader.Download hands back: in progress until the bundle is read, then its asset.
/// isUsed belongs to the caller (saoActor_Control keeps a used handle as a spare).
/// </summary>
public class BundleDownloadHandle
{
	public BundleDownloadState state = BundleDownloadState.InProgress;
	public AssetBundle asset;
	public bool isUsed;
	public readonly string url;

	public BundleDownloadHandle(string url)
	{
		this.url = url;
	}
}

/// <summary>
/// Reads asset bundles by the path PPUtil.GetAssetBundlePath gives (on the device, a file inside the
/// main expansion file: jar:file://&lt;obb&gt;!/&lt;name&gt;.unity3d), one frame after it is asked for.
/// The actor and pet animation bundles hold one sprite animation clip as their main asset; the
/// others a prefab (a background or an atlas). Every scene releases all handles before it loads.
/// </summary>
public class BundleLoader : MonoBehaviour
{
	private static BundleLoader instance = null;
	private List<BundleDownloadHandle> handles = new List<BundleDownloadHandle>();

	public static BundleLoader Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject thisObj = new GameObject("BundleLoader");
				DontDestroyOnLoad(thisObj);
				instance = thisObj.AddComponent<BundleLoader>();
			}
			return instance;
		}
	}

	public BundleDownloadHandle Download(string url)
	{
		BundleDownloadHandle handle = new BundleDownloadHandle(url);
		handles.Add(handle);
		StartCoroutine(Read(handle));
		return handle;
	}

	private IEnumerator Read(BundleDownloadHandle handle)
	{
		yield return null;

		string path = handle.url.Substring(handle.url.LastIndexOf('!') + 1).TrimStart('/');
		string name = System.IO.Path.GetFileNameWithoutExtension(path);
		bool isAnimation = path.StartsWith("Default/Actor") || path.StartsWith("Pet/");
		handle.asset = new AssetBundle(name, isAnimation ? typeof(exSpriteAnimClip) : typeof(GameObject));
		handle.state = BundleDownloadState.Success;
	}

	public void ReleaseHandle(BundleDownloadHandle handle)
	{
		if (handle.asset != null)
		{
			handle.asset.Unload(false);
		}
		handles.Remove(handle);
	}

	public void ReleaseAllHandles()
	{
		foreach (BundleDownloadHandle handle in handles.ToArray())
		{
			ReleaseHandle(handle);
		}
	}
}
