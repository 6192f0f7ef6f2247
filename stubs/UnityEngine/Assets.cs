// Stand-in for the Unity engine (UnityEngine): audio, colliders, cameras, materials, textures,
// particles, legacy animation, asset bundles and the Android Java bridge. They keep their values
// and do nothing else: there is no renderer, speaker or device here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	// A touch reaches an object only while its collider is enabled.
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Camera : Behaviour
	{
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	// Legacy animation: remembers the clip it was asked to play.
	public class Animation : Behaviour
	{
		public string playing;

		public bool Play(string animationName)
		{
			playing = animationName;
			Debug.Log(gameObject.name + " plays animation " + animationName);
			return true;
		}
	}

	public class Material : Object
	{
	}

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture
	{
		public Color[] GetPixels()
		{
			return new Color[width * height];
		}
	}

	public class ParticleEmitter : Component
	{
		public int emitted;

		public void Emit()
		{
			emitted++;
		}
	}

	// A bundle's assets: the art is not in the project, so each is a blank placeholder named as asked.
	public class AssetBundle : Object
	{
		readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public AssetBundle(string name, Type mainAssetType)
		{
			this.name = name;
			mainAsset = Load(name, mainAssetType);
		}

		public Object mainAsset { get; private set; }

		public Object Load(string assetName, Type type)
		{
			Object asset;
			if (assets.TryGetValue(assetName + "|" + type.Name, out asset)) return asset;
			if (type == typeof(GameObject)) asset = EngineLoop.CreateAsset(assetName);
			else
			{
				asset = (Object)Activator.CreateInstance(type, true);
				asset.name = assetName;
			}
			assets[assetName + "|" + type.Name] = asset;
			return asset;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			assets.Clear();
		}
	}

	// What stands on the device's Java side for one Java class: registered by class name.
	public abstract class AndroidJavaStandIn
	{
		static readonly Dictionary<string, Func<AndroidJavaStandIn>> registry = new Dictionary<string, Func<AndroidJavaStandIn>>();

		public static void Register(string className, Func<AndroidJavaStandIn> create)
		{
			registry[className] = create;
		}

		internal static AndroidJavaStandIn Create(string className)
		{
			Func<AndroidJavaStandIn> create;
			return registry.TryGetValue(className, out create) ? create() : null;
		}

		public abstract object Call(string methodName, object[] args);

		public virtual object GetStatic(string fieldName)
		{
			return null;
		}
	}

	public class AndroidJavaObject
	{
		readonly string className;
		readonly AndroidJavaStandIn standIn;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			standIn = AndroidJavaStandIn.Create(className);
		}

		public AndroidJavaObject(AndroidJavaStandIn standIn)
		{
			className = standIn.GetType().Name;
			this.standIn = standIn;
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			if (standIn == null)
			{
				Debug.Log("AndroidJavaObject " + className + "." + methodName + ": no Java side here");
				return default(T);
			}
			object result = standIn.Call(methodName, args);
			return result is T t ? t : default(T);
		}

		public T GetStatic<T>(string fieldName)
		{
			object result = standIn == null ? null : standIn.GetStatic(fieldName);
			if (standIn == null) Debug.Log("AndroidJavaClass " + className + "." + fieldName + ": no Java side here");
			return result is T t ? t : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
