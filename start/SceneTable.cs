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
	public static class SceneTable
	{
		public const string BootScene = "IntroCIScene";

		static readonly Dictionary<string, string[]> rootScripts = new Dictionary<string, string[]>();
		static readonly Dictionary<string, string> rootObjects = new Dictionary<string, string>();
		static bool filled;

		static void Scene(string scene, string objectName, params string[] scripts)
		{
			Type[] types = scripts.Select(s => Type.GetType(s + ", Game")).ToArray();
			if (types.Any(t => t == null)) return;
			rootScripts[scene] = scripts;
			rootObjects[scene] = objectName;
			EngineLoop.RegisterScene(scene, () =>
			{
				GameObject camera = EngineLoop.CreateSceneObject("Camera");
				camera.AddComponent<Camera>();
				EngineLoop.CreateSceneObject("Anchor", camera.transform);
				GameObject root = EngineLoop.CreateSceneObject(objectName);
				foreach (Type t in types) root.AddComponent(t);
			});
		}

		static void Scene(string scene, string script)
		{
			Scene(scene, script, script);
		}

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
			Scene("IntroCIScene", "IntroCIScene");
			Scene("IntroScene", "IntroSceneControl");
			Scene("MainMenu", "IntroMenu");
			Scene("PrologueScene", "PrologueScene");
			Scene("PrologueScene2", "PrologueScene2");
			Scene("NewCharacterNameScene", "NewCharacterNameScene");
			Scene("NewCharacterBirthDayScene", "NewCharacterBirthDayScene");
			Scene("NewCharacterJobScene", "NewCharacterJobScene");
			Scene("NewCharacterAgeScene", "NewCharacterAgeScene");
			Scene("NewCharacterTalentScene", "NewCharacterTalentScene");
			Scene("NewCharacterTypeScene", "NewCharacterTypeScene");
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
