/*
 * Fills the status panel once, in Awake, from the current actor: labels for name, mood text, entry
 * number, age, birthday and zodiac, plus a portrait chosen by the actor's status. Each label is
 * added as a new object rather than updated, so running UpdateContent again would stack duplicate
 * labels. The Sick and Out statuses replace the normal portrait material with special art.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class StatusBasic : MonoBehaviour
{

	public UITexture textureActor;
	public UISprite spriteZodiac;

	MainGameData _game;

	PPActor _actor;

	/// <summary>
	/// The actor must be cached before UpdateContent runs, because every label reads from it.
	/// </summary>
	void Awake ()
	{
		_game = MainGameData.Instance;
		_actor = MainGameData.Instance.actor;

		UpdateContent ();
	}

	/// <summary>
	/// Positions are fixed panel coordinates; the first Vector2 is the label position and the
	/// second its pivot.
	/// </summary>
	private void UpdateContent ()
	{
		// 이름
		PPUtil.AddLabel_SD (gameObject.transform, _actor.actorName, new Vector2 (88f, 284f), new Vector2 (0.5f, 0.5f), 14);

		eActorStatus tCurrentGameActorStatus = _actor.currentGameActorStatus;

		CGameItem item = _actor.GetEquipedItem (ePPItemType.Cloth);
		int itemIndex = (item != null) ? item.itemIndex : 0;
		if (itemIndex != 0) {
			switch (itemIndex) {
			case 119:
			case 120:
				itemIndex = 94;
				break;
			case 121:
			case 122:
			case 123:
				itemIndex = 95;
				break;
			case 124:
			case 125:
			case 126:
				itemIndex = 96;
				break;
			case 134:
			case 135:
			case 136:
			case 137:
			case 138:
			case 139:
				itemIndex = 133;
				break;
			}
		}


		string sText = string.Empty;
		// Each known status maps to a localized mood line; any other status leaves the label
		// empty.
		switch (tCurrentGameActorStatus) {
		case eActorStatus.Normal:
			sText = PPUtil.NSLocalizedString ("행복해요", "딸");
			break;
		case eActorStatus.Hot:
			sText = PPUtil.NSLocalizedString ("너무 더워요", "딸");
			break;
		case eActorStatus.Cold:
			sText = PPUtil.NSLocalizedString ("너무 추워요", "딸");
			break;
		case eActorStatus.Sick:
			sText = PPUtil.NSLocalizedString ("아파요", "딸");
			break;
		case eActorStatus.Out:
			sText = PPUtil.NSLocalizedString ("나가버릴꺼야!", "딸");
			break;
		case eActorStatus.Bad:
			sText = PPUtil.NSLocalizedString ("쳇, 뭘봐", "딸");
			break;
		case eActorStatus.Fat:
			sText = PPUtil.NSLocalizedString ("너무 많이 먹었나", "딸");
			break;
		case eActorStatus.OverIntelligent:
			sText = PPUtil.NSLocalizedString ("세상은 날 중심으로 돌아", "딸");
			break;
		case eActorStatus.OverCharm:
			sText = PPUtil.NSLocalizedString ("날 모시거라", "딸");
			break;
		default:
			sText = string.Empty;
			break;
		}

		// Sick loads a fixed material. Out hides the portrait and puts an overlay prefab at the
		// same parent, position and scale. Every other status loads a material named from its
		// number, so status value 3 loads "Status/Actor/actor_status_03-png".
		if (tCurrentGameActorStatus == eActorStatus.Sick) {
			textureActor.material = null;
			textureActor.material = Resources.Load ("Status/Actor/actor_status_sick-png") as Material;
		} else if (tCurrentGameActorStatus == eActorStatus.Out) {
			GameObject obj = PPUtil.AddPrefabsObject (Resources.Load ("Status/bg_status_out") as GameObject, textureActor.transform.parent, textureActor.transform.position, textureActor.transform.localScale);
			textureActor.enabled = false;
		} else {
			textureActor.material = null;
			if (itemIndex == -1) {
				itemIndex = 0;
			}
			textureActor.material = Resources.Load (string.Format ("Status/Actor/actor_status_{0:d2}-png", (int)tCurrentGameActorStatus)) as Material;
			textureActor.MakePixelPerfect ();
		}


		// 상태 문구
		PPUtil.AddLabel_SD (gameObject.transform, sText, new Vector2 (88f, 252f), new Vector2 (0.5f, 0.5f), 12);

		// 자리 번호
		PPUtil.AddLabel_SD (gameObject.transform, string.Format ("No. {0}", _actor.gameEndingCount + 1), new Vector2 (185f, 403f), new Vector2 (0f, 0.5f), 12);


		// 나이
		PPUtil.AddLabel_SD (gameObject.transform, PPUtil.NSLocalizedString ("나이", string.Empty), new Vector2 (185f, 384f), new Vector2 (0f, 0.5f), 12);
		// The age label shows GetAge through a localized format with {0} as the number.
		PPUtil.AddLabel_SD (gameObject.transform, string.Format (PPUtil.NSLocalizedString ("{0}살", string.Empty), _actor.GetAge ()), new Vector2 (255f, 384f), new Vector2 (0.5f, 0.5f), 12);


		// 생일
		PPUtil.AddLabel_SD (gameObject.transform, PPUtil.NSLocalizedString ("생일", string.Empty), new Vector2 (185f, 365f), new Vector2 (0f, 0.5f), 12);
		// The month goes through GetMonthString before formatting, and the day is used as stored.
		PPUtil.AddLabel_SD (gameObject.transform, string.Format (PPUtil.NSLocalizedString ("{0}월{1}일", string.Empty), PPUtil.GetMonthString (_actor.actorBirthMonth), _actor.actorBirthDay), new Vector2 (255f, 365f), new Vector2 (0.5f, 0.5f), 12);



		// 띠
		int nextYear = 0;
		// The returned zodiac name is used both as the sprite name and as the label text, so each
		// name needs a sprite of the same name in the atlas.
		string strZodiac = PPUtil.GetActorZodiacNameAndIndex (ref nextYear);

		spriteZodiac.spriteName = strZodiac;
		PPUtil.AddLabel_SD (gameObject.transform, strZodiac, new Vector2 (230f, 270f), new Vector2 (0.5f, 0.5f), 12);

	}
}
