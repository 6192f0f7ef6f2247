// The scene table: what each scene of the game holds, as the unwritten Unity scenes would.
// Scene name -> the root script(s) and the object they sit on; every scene also holds "Camera"
// and "Anchor". A script that is not in the build leaves its scene out. The rest of a scene's
// objects are blank placeholders made from the scripts' fields (see DESIGN.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameStart
{
	public static partial class SceneTable
	{
		public const string BootScene = "IntroCIScene";

		static readonly Dictionary<string, string> rootObjects = new Dictionary<string, string>();
		static readonly Dictionary<string, SceneEntry> entries = new Dictionary<string, SceneEntry>();
		static bool filled;

		// What one scene held beyond its root scripts: wiring data, and values it set on its objects.
		public sealed class SceneEntry
		{
			internal readonly List<(Type type, string field, object rule)> rules = new List<(Type, string, object)>();
			internal Action<GameObject> setup = root => { };
			internal Action before = () => { };

			public SceneEntry Rule(Type type, string field, object rule)
			{
				rules.Add((type, field, rule));
				return this;
			}

			public SceneEntry Setup(Action<GameObject> action)
			{
				setup += action;
				return this;
			}

			// Objects of the scene that stand before its root object (their scripts start first).
			public SceneEntry Before(Action action)
			{
				before += action;
				return this;
			}
		}

		static SceneEntry Scene(string scene, string objectName, params string[] scripts)
		{
			SceneEntry entry = new SceneEntry();
			entries[scene] = entry;
			Type[] types = scripts.Select(s => Type.GetType(s + ", Game")).ToArray();
			if (types.Any(t => t == null)) return entry;
			rootObjects[scene] = objectName;
			foreach (Type t in types) EngineLoop.AddRootScript(t);
			EngineLoop.RegisterScene(scene, () =>
			{
				foreach (var rule in entry.rules) EngineLoop.SetFieldRule(rule.type, rule.field, rule.rule);
				entry.before();
				// NGUI's hierarchy: the root object, its Camera, and the Camera's Anchor that panels go under.
				GameObject root = EngineLoop.CreateSceneObject(objectName);
				GameObject camera = EngineLoop.CreateSceneObject("Camera", root.transform);
				camera.AddComponent<Camera>();
				EngineLoop.CreateSceneObject("Anchor", camera.transform);
				foreach (Type t in types) root.AddComponent(t);
				entry.setup(root);
			});
			return entry;
		}

		static SceneEntry Scene(string scene, string script)
		{
			return Scene(scene, script, script);
		}

		// The entry of a scene already in the table, for the data of each part of the game.
		static SceneEntry Entry(string scene)
		{
			return entries[scene];
		}

		// A button of a prefab or scene: its tap sends the method to the holder, as NGUI's UIButtonMessage.
		static void Button(GameObject holder, string name, string method)
		{
			UIButtonMessage button = EngineLoop.CreateSceneObject(name, holder.transform).AddComponent<UIButtonMessage>();
			button.target = holder;
			button.functionName = method;
		}

		// Each part's scene data, in a file of its own (SceneTable.<Part>.cs).
		static partial void HomeData();
		static partial void ScheduleData();
		static partial void BattleData();
		static partial void MarketData();
		static partial void EndingData();
		static partial void SampleData();

		public static void Fill()
		{
			if (filled) return;
			filled = true;
			AndroidDevice.RegisterAll();
			// The kinds of asset the game's Resources folders held where the code loads them untyped.
			Resources.RegisterKind("Sound/", typeof(AudioClip));
			Resources.RegisterKind("-png", typeof(Material));
			Resources.RegisterKind("Work/FarmScene/BG/", typeof(exSpriteAnimClip));
			// What the prefabs wired: the touch blocker of the message layer is its own collider.
			EngineLoop.SetFieldRule(typeof(SystemLayerMgr), "touchCollider", EngineLoop.Own);
			EngineLoop.SetFieldRule(typeof(GUIPickerView), "pickerParams", 1);
			// Fields that point at the root object (the scene's, or the prefab's that holds them), whose script takes their messages.
			foreach (var (type, field) in new[] { (typeof(saoActor_Control), "goRoot"), (typeof(Pet_Control), "goRoot"),
				(typeof(Touch_Control), "goOwner"), (typeof(UIGalleryEvent), "target"), (typeof(UIMarketEvent), "target"),
				(typeof(buttonMenu_Control), "goTarget"), (typeof(SpeedControl), "Target"), (typeof(SpeedButton), "Target") })
				EngineLoop.SetFieldRule(type, field, EngineLoop.Root);
			Scene("IntroCIScene", "IntroCIScene");
			Scene("IntroScene", "IntroSceneControl");
			Scene("MainMenu", "IntroMenu").Setup(root =>
			{
				// The Continue button's message (IntroMenu greys it and turns it off without a save).
				UIButtonMessage message = root.GetComponent<IntroMenu>().ContinueBtn.GetComponent<UIButtonMessage>();
				message.target = root;
				message.functionName = "continueCallback";
			});
			Scene("PrologueScene", "PrologueScene");
			Scene("PrologueScene2", "PrologueScene2");
			Scene("NewCharacterNameScene", "NewCharacterNameScene").Setup(root =>
			{
				// The name prompt blinks while it shows; the scene turns the blink on and off.
				TweenColor blink = root.GetComponent<NewCharacterNameScene>().InputName.label.gameObject.AddComponent<TweenColor>();
				blink.from = Color.white;
				blink.to = new Color(1f, 1f, 1f, 0.3f);
				blink.style = UITweener.Style.PingPong;
				blink.enabled = false;
			});
			Scene("NewCharacterBirthDayScene", "NewCharacterBirthDayScene");
			Scene("NewCharacterJobScene", "NewCharacterJobScene");
			Scene("NewCharacterAgeScene", "NewCharacterAgeScene")
				.Rule(typeof(NewCharacterAgeScene), "AgeSprite", 5)
				.Rule(typeof(NewCharacterAgeScene), "guageOn", 5);
			Scene("NewCharacterTalentScene", "NewCharacterTalentScene")
				.Rule(typeof(NewCharacterTalentScene), "Checkbox", 5);
			Scene("NewCharacterTypeScene", "NewCharacterTypeScene")
				.Rule(typeof(NewCharacterTypeScene), "TypeBtn", 3);
			Scene("NewCharacterFinalScene", "NewCharacterFinalScene");
			Scene("DefaultScene", "UI Root (2D)", "DefaultScene");
			Scene("StatusScene", "StatusScene");
			Scene("MarketScene", "market", "Market", "MarketMessageControl");
			Scene("ScheduleScene", "ScheduleScene");
			Scene("BattleScene", "BattleScene", "BattleFestivalScene", "BattleScene", "BattleRivalScene");
			Scene("RestScene", "RestScene");
			Scene("KitchenScene", "KitchenScene");
			Scene("FarmScene", "FarmScene");
			Scene("CareScene", "CareScene");
			Scene("EducationScene", "EducationScene");
			Scene("HouseScene", "HouseScene");
			Scene("LessonScene", "LessonScene");
			Scene("BarScene", "BarScene");
			Scene("EndingScene", "Ending");
			Scene("GalleryScene", "Gallery");
			Scene("GalleryImageScene", "Script", "GalleryImage");
			// The sample and test scripts, each in a scene of its own.
			foreach (string sample in new[] { "PickerSelectionSample", "PickerSelectionSampleJS", "MoveSample", "RotateSample",
				"CallbackMoveSample", "SampleInfo", "ninja", "Player", "ButtonTest", "SystemLayberTest", "TopLayerTest", "BottomLayerTest" })
				Scene(sample, sample);
			HomeData();
			ScheduleData();
			BattleData();
			MarketData();
			EndingData();
			SampleData();
		}

		// The objects the current scene's root scripts sit on.
		public static List<GameObject> Roots()
		{
			string name;
			if (!rootObjects.TryGetValue(Application.loadedLevelName, out name)) return new List<GameObject>();
			return EngineLoop.SceneObjects().Where(g => g.name == name && g.transform.parent == null).ToList();
		}
	}
}
