using UnityEngine;
using System;

/// <summary>
/// Item queries over MainGameData.Instance. Indices are positions in gameItemArray. The owned and
/// equipped lists hold those indices.
/// </summary>
public class PPItemMgr
{
	static int arrayIndex = 0;
	/// <summary>
	/// Scratch buffer shared by all calls, filled by ADD_INDEX. Any call into getDuplicated...
	/// resets arrayIndex to 0 first. Not reentrant.
	/// </summary>
	static int[] dupGameItemIndexArray = new int[256];


	public static string GetItemEffectString(int itemIndex)
	{
		return GetItemEffectString(itemIndex, false);
	}

	/// <summary>
	/// Builds a text such as "STR+3,INT-2". With isShort true, the per-month stat uses an arrow: a
	/// value of -4 becomes "▼4". A value of 0 counts as a drop. Returns an empty string for an
	/// index out of range.
	/// </summary>
	public static string GetItemEffectString(int itemIndex, bool isShort)
	{
		string effectString = string.Empty;
		
		if(itemIndex >= 0 && MainGameData.Instance.gameItemArray.Count > itemIndex)
		{	
			CGameItem gameItem = (CGameItem)MainGameData.Instance.gameItemArray[itemIndex];
			
			if(gameItem.itemAbilityType0 != Defines.aNone)
			{
				effectString += PPUtil.GetStatName( gameItem.itemAbilityType0 );
				if(gameItem.itemAbilityValue0 > 0)
				{
					effectString = effectString + "+" + gameItem.itemAbilityValue0;
				}
				else
				{
 					// A zero or negative value gets no "+". The minus sign comes from the number
 					// itself, so -2 gives "-2" and 0 gives "0".
 					effectString += gameItem.itemAbilityValue0;
				}
			}
			
			
			// The comma is added before the second effect even when the first effect is NONE, so
			// the string can start with ",".
			if(gameItem.itemAbilityType1 != Defines.aNone)
			{
				effectString += ",";
				effectString += PPUtil.GetStatName( gameItem.itemAbilityType1 );
				if(gameItem.itemAbilityValue1 > 0)
				{
					effectString = effectString + "+" + gameItem.itemAbilityValue1;
				}
				else
				{
					effectString += gameItem.itemAbilityValue1;
				}
			}

			if(gameItem.itemSAbilityType0 != Defines.aNone)
			{
				if(isShort)
				{
					effectString += ",";
					effectString += PPUtil.GetStatName( gameItem.itemSAbilityType0 );
					if(gameItem.itemSAbilityValue0 > 0)
					{
						effectString = effectString + "▲" + Mathf.Abs(gameItem.itemSAbilityValue0);
					}
					else
					{
						effectString = effectString + "▼" + Mathf.Abs(gameItem.itemSAbilityValue0);
					}				
				}
				else
				{
					effectString += PPUtil.NSLocalizedString(",매달 ");
					effectString += PPUtil.GetStatName( gameItem.itemSAbilityType0 );
					if(gameItem.itemSAbilityValue0 > 0)
					{
						effectString = effectString + "+" + gameItem.itemSAbilityValue0;
					}
					else
					{
						effectString += gameItem.itemSAbilityValue0;
					}				
				}
			}
		}
		
		return effectString;
	}

	

	public static bool isEquipedItem(int itemIndex)
	{
		foreach(int itemIdx in MainGameData.Instance.actor.equipGameItemArray){
			if(itemIdx == itemIndex){
				return true;
			}
		}
		return false;
	}
	
	
	public static bool isOwnItem(int itemIndex)
	{
		foreach(int itemIdx in MainGameData.Instance.actor.ownGameItemArray){
			if(itemIdx == itemIndex){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Removes only the first matching entry. Any other copies of the same index stay in the list.
	/// Does nothing when the index is not owned.
	/// </summary>
	public static void removeAnItemInOwnItemArrayWithItemIndex(int removeItemIndex)
	{
		int removeIdx = -1;
		
		for(int i = 0; i < MainGameData.Instance.actor.ownGameItemArray.Count; i++)
		{
			int itemIndex = (int)MainGameData.Instance.actor.ownGameItemArray[i]; 
			if(itemIndex == removeItemIndex)
			{
				removeIdx = i;
				break;
			}
		}
		
		if(removeIdx > -1)
		{
			MainGameData.Instance.actor.ownGameItemArray.RemoveAt(removeIdx);
		}
	}


	// 장착된 아이템 중 그 아이템과 같은 타입(0), 서브타입(1), 체험타입(2) 인 아이템을 얻는다.
	public static CGameItem getEquipedItemByItemType(ePPItemType itemType)
	{
		CGameItem checkItem = null;
		// Indexes gameItemArray directly with no range check. Equipped indices are expected to be
		// valid. Returns the first match in equip order.
		foreach(int checkItemIndex in MainGameData.Instance.actor.equipGameItemArray){
			checkItem = (CGameItem)MainGameData.Instance.gameItemArray[checkItemIndex];
			if(checkItem.itemType == (int)itemType){
				return checkItem;
			}
		}
		return null;
	}

	// 상체 소유한 아이템 중 그 아이템과 위치(1) 이 같은 아이템을 찾아낸다.
	public static void ADD_INDEX(int a){
		dupGameItemIndexArray[arrayIndex] = a;
		arrayIndex ++;
	}

	/// <summary>
	/// Returns the first equipped item that would take the same spot as the given furniture. The
	/// groups are symmetric, so each member lists all the others. Returns null for indices that are
	/// not in any group.
	/// </summary>
	public static CGameItem getDuplicatedLocationFunitureItemWithFunitureItemIndex(int funitureItemIndex)
	{
		CGameItem retItem = null;
		arrayIndex = 0;
		// The groups are split across two switch statements that run in sequence. Each index
		// appears in only one of them, so only one adds entries.
		switch(funitureItemIndex){
			// 바 --------------
			case 9:
				ADD_INDEX(107); // 개구리 컵
				break;
			case 107:
				ADD_INDEX(9); // 칵테일 잔
				break;
			// 카운터 테이블 --------------
			case 10:
				ADD_INDEX(41); // 위스키
				ADD_INDEX(70); // 오렌지 쥬스
				ADD_INDEX(101); // 토마토 쥬스
				break;
			case 41:
				ADD_INDEX(10); // 코냑
				ADD_INDEX(70); // 오렌지 쥬스
				ADD_INDEX(101); // 토마토 쥬스
				break;
			case 70:
				ADD_INDEX(10); // 코냑
				ADD_INDEX(41); // 위스키
				ADD_INDEX(101); // 토마토 쥬스
				break;
			case 101:
				ADD_INDEX(10); // 코냑
				ADD_INDEX(41); // 위스키
				ADD_INDEX(70); // 오렌지 쥬스
				break;
			// 다탁 --------------
			case 11:
				ADD_INDEX(42); // 도수수
				ADD_INDEX(69); // 얼그레이
				ADD_INDEX(79); // 콜라
				ADD_INDEX(100); // 초콜칩 프라푸치노
				break;
			case 42:
				ADD_INDEX(11); // 에프렛 와인
				ADD_INDEX(69); // 얼그레이
				ADD_INDEX(79); // 콜라
				ADD_INDEX(100); // 초콜칩 프라푸치노
				break;
			case 69:
				ADD_INDEX(11); // 에프렛 와인
				ADD_INDEX(42); // 도수수
				ADD_INDEX(79); // 콜라
				ADD_INDEX(100); // 초콜칩 프라푸치노
				break;
			case 79:
				ADD_INDEX(11); // 에프렛 와인
				ADD_INDEX(42); // 도수수
				ADD_INDEX(69); // 얼그레이
				ADD_INDEX(100); // 초콜칩 프라푸치노
				break;
			case 100:
				ADD_INDEX(11); // 에프렛 와인
				ADD_INDEX(42); // 도수수
				ADD_INDEX(69); // 얼그레이
				ADD_INDEX(79); // 콜라
				break;
			// 공주침대 --------------
			case 12:
				ADD_INDEX(104); // 오리침대
				break;
			case 104:
				ADD_INDEX(12); // 공주침대
				break;
			// 땅콩수레 --------------
			case 13:
				ADD_INDEX(14); // 솜사탕수례
				ADD_INDEX(80); // 팝콘 수레
				ADD_INDEX(102); // 핫도그 수레
				break;
			case 14:
				ADD_INDEX(13); // 땅콩수례
				ADD_INDEX(80); // 팝콘 수레
				ADD_INDEX(102); // 핫도그 수레
				break;
			case 80:
				ADD_INDEX(13); // 땅콩수례
				ADD_INDEX(14); // 솜사탕수례
				ADD_INDEX(102); // 핫도그 수레
				break;
			case 102:
				ADD_INDEX(13); // 땅콩수례
				ADD_INDEX(14); // 솜사탕수례
				ADD_INDEX(80); // 팝콘 수레
				break;	
			// 수재 --------------
			case 15:
				ADD_INDEX(87); // 토끼 수레
				ADD_INDEX(111); // 토끼 인형
				break;
			case 87:
				ADD_INDEX(15); // 수재
				ADD_INDEX(111); // 토끼 인형
				break;
			case 111:
				ADD_INDEX(15); // 수재
				ADD_INDEX(87); // 토끼 수레
				break;
			// 돈통 --------------
			case 16:
				ADD_INDEX(43); // 미나 돈통
				ADD_INDEX(44); // 레진 돈통
				ADD_INDEX(71); // 사스카치 돈통
				ADD_INDEX(85); // 치히로 돈통
				ADD_INDEX(108); // 바나나 돈통
				break;
			case 43:
				ADD_INDEX(16); // 돈통
				ADD_INDEX(44); // 레진 돈통
				ADD_INDEX(71); // 사스카치 돈통
				ADD_INDEX(85); // 치히로 돈통
				ADD_INDEX(108); // 바나나 돈통
				break;
			case 44:
				ADD_INDEX(16); // 돈통
				ADD_INDEX(43); // 미나 돈통
				ADD_INDEX(71); // 사스카치 돈통
				ADD_INDEX(85); // 치히로 돈통
				ADD_INDEX(108); // 바나나 돈통
				break;
			case 71:
				ADD_INDEX(16); // 돈통
				ADD_INDEX(43); // 미나 돈통
				ADD_INDEX(44); // 레진 돈통
				ADD_INDEX(85); // 치히로 돈통
				ADD_INDEX(108); // 바나나 돈통
				break;
			case 85:
				ADD_INDEX(16); // 돈통
				ADD_INDEX(43); // 미나 돈통
				ADD_INDEX(44); // 레진 돈통
				ADD_INDEX(71); // 사스카치 돈통
				ADD_INDEX(108); // 바나나 돈통
				break;
			case 108:
				ADD_INDEX(16); // 돈통
				ADD_INDEX(43); // 미나 돈통
				ADD_INDEX(44); // 레진 돈통
				ADD_INDEX(71); // 사스카치 돈통
				ADD_INDEX(85); // 치히로 돈통
				break;	
			// 알파고 --------------
			case 17:
				ADD_INDEX(83); // 이세돌
				ADD_INDEX(99); // 샤를부아르
				break;
			case 83:
				ADD_INDEX(17); // 알파고
				ADD_INDEX(99); // 샤를부아르
				break;
			case 99:
				ADD_INDEX(17); // 알파고
				ADD_INDEX(83); // 이세돌
				break;
		}
			
		switch(funitureItemIndex){							
			// DDR --------------
			case 18:
				ADD_INDEX(45); // 모차렙트
				ADD_INDEX(82); // 노래방기
				ADD_INDEX(103); // 베토벤
				break;
			case 45:
				ADD_INDEX(18); // DDR
				ADD_INDEX(82); // 노래방기
				ADD_INDEX(103); // 베토벤
				break;
			case 82:
				ADD_INDEX(18); // DDR
				ADD_INDEX(45); // 모차렙트
				ADD_INDEX(103); // 베토벤
				break;
			case 103:
				ADD_INDEX(18); // DDR
				ADD_INDEX(45); // 모차렙트
				ADD_INDEX(82); // 노래방기
				break;
			// 수영장 --------------
			case 19:
				ADD_INDEX(46); // 비치볼 수영장 
				ADD_INDEX(74); // 유리컵 수영장
				ADD_INDEX(110); // 튜브 원
				break;
			case 46:
				ADD_INDEX(19); // 수영장 
				ADD_INDEX(74); // 유리컵 수영장
				ADD_INDEX(110); // 튜브 원
				break;
			case 74:
				ADD_INDEX(19); // 수영장 
				ADD_INDEX(46); // 비치볼 수영장
				ADD_INDEX(110); // 튜브 원
				break;
			case 110:
				ADD_INDEX(19); // 수영장 
				ADD_INDEX(46); // 비치볼 수영장
				ADD_INDEX(74); // 유리컵 수영장
				break;
			// 아레나 --------------
			case 20:
				ADD_INDEX(47); // 복싱 아레나
				ADD_INDEX(86); // 추상 아레나 
				break;
			case 47:
				ADD_INDEX(20); // 아레나
				ADD_INDEX(86); // 추상 아레나 
				break;
			case 86:
				ADD_INDEX(20); // 아레나
				ADD_INDEX(47); // 복싱 아레나
				break;
			// 영어교재 --------------
			case 21:
				ADD_INDEX(48); // 바이킹 영어
				ADD_INDEX(73); // 브롬톤 영어
				ADD_INDEX(81); // 밀턴 영어
				ADD_INDEX(105); // 오렌지캣 영어 
				break;
			case 48:
				ADD_INDEX(21); // 영어교재
				ADD_INDEX(73); // 브롬톤 영어
				ADD_INDEX(81); // 밀턴 영어
				ADD_INDEX(105); // 오렌지캣 영어 
				break;
			case 73:
				ADD_INDEX(21); // 영어교재
				ADD_INDEX(48); // 바이킹 영어
				ADD_INDEX(81); // 밀턴 영어
				ADD_INDEX(105); // 오렌지캣 영어 
				break;
			case 81:
				ADD_INDEX(21); // 영어교재
				ADD_INDEX(48); // 바이킹 영어
				ADD_INDEX(73); // 브롬톤 영어
				ADD_INDEX(105); // 오렌지캣 영어 
				break;
			case 105:
				ADD_INDEX(21); // 영어교재
				ADD_INDEX(48); // 바이킹 영어
				ADD_INDEX(73); // 브롬톤 영어
				ADD_INDEX(81); // 밀턴 영어
				break;
			// 미술교도구 --------------
			case 22:
				ADD_INDEX(72); // 인텔 디자인
				ADD_INDEX(84); // 자바 디자인
				ADD_INDEX(109); // 보바 피
				break;
			case 72:
				ADD_INDEX(22); // 미술도구
				ADD_INDEX(84); // 자바 디자인
				ADD_INDEX(109); // 보바 피
				break;
			case 84:
				ADD_INDEX(22); // 미술도구
				ADD_INDEX(72); // 인텔 디자인
				ADD_INDEX(109); // 보바 피
				break;
			case 109:
				ADD_INDEX(22); // 미술도구
				ADD_INDEX(72); // 인텔 디자인
				ADD_INDEX(84); // 자바 디자인
				break;
			// 운동교구 --------------
			case 24:
				ADD_INDEX(49); // 올림포스 운동
				ADD_INDEX(50); // 조이 운동
				ADD_INDEX(68); // 바크 운동
				ADD_INDEX(78); // 몬스터 운동
				ADD_INDEX(106); // 오리건 운동
				break;
			case 49:
				ADD_INDEX(24); // 운동교도구
				ADD_INDEX(50); // 조이 운동
				ADD_INDEX(68); // 바크 운동
				ADD_INDEX(78); // 몬스터 운동
				ADD_INDEX(106); // 오리건 운동
				break;
			case 50:
				ADD_INDEX(24); // 운동교도구
				ADD_INDEX(49); // 올림포스 운동
				ADD_INDEX(68); // 바크 운동
				ADD_INDEX(78); // 몬스터 운동
				ADD_INDEX(106); // 오리건 운동
				break;
			case 68:
				ADD_INDEX(24); // 운동교도구
				ADD_INDEX(49); // 올림포스 운동
				ADD_INDEX(50); // 조이 운동
				ADD_INDEX(78); // 몬스터 운동
				ADD_INDEX(106); // 오리건 운동
				break;
			case 78:
				ADD_INDEX(24); // 운동교도구
				ADD_INDEX(49); // 올림포스 운동
				ADD_INDEX(50); // 조이 운동
				ADD_INDEX(68); // 바크 운동
				ADD_INDEX(106); // 오리건 운동
				break;
			case 106:
				ADD_INDEX(24); // 운동교도구
				ADD_INDEX(49); // 올림포스 운동
				ADD_INDEX(50); // 조이 운동
				ADD_INDEX(68); // 바크 운동
				ADD_INDEX(78); // 몬스터 운동
				break;
			// 집안일 --------------
			case 51:
				ADD_INDEX(52); // 산호 집안일
				ADD_INDEX(53); // 바다 집안일
				ADD_INDEX(67); // 비버 집안일
				ADD_INDEX(76); // 가루다 집안일
				ADD_INDEX(97); // 코끼리 집안일
				break;
			case 52:
				ADD_INDEX(51); // 집안일도구
				ADD_INDEX(53); // 바다 집안일
				ADD_INDEX(67); // 비버 집안일
				ADD_INDEX(76); // 가루다 집안일
				ADD_INDEX(97); // 코끼리 집안일
				break;
			case 53:
				ADD_INDEX(51); // 집안일도구
				ADD_INDEX(52); // 산호 집안일
				ADD_INDEX(67); // 비버 집안일
				ADD_INDEX(76); // 가루다 집안일
				ADD_INDEX(97); // 코끼리 집안일
				break;
			case 67:
				ADD_INDEX(51); // 집안일도구
				ADD_INDEX(52); // 산호 집안일
				ADD_INDEX(53); // 바다 집안일
				ADD_INDEX(76); // 가루다 집안일
				ADD_INDEX(97); // 코끼리 집안일
				break;
			case 76:
				ADD_INDEX(51); // 집안일도구
				ADD_INDEX(52); // 산호 집안일
				ADD_INDEX(53); // 바다 집안일
				ADD_INDEX(67); // 비버 집안일
				ADD_INDEX(97); // 코끼리 집안일
				break;
			case 97:
				ADD_INDEX(51); // 집안일도구
				ADD_INDEX(52); // 산호 집안일
				ADD_INDEX(53); // 바다 집안일
				ADD_INDEX(67); // 비버 집안일
				ADD_INDEX(76); // 가루다 집안일
				break;
			// 요리 --------------
			case 54:
				ADD_INDEX(57); // 파인 요리
				ADD_INDEX(77); // 용용 요리
				ADD_INDEX(98);
				break;
			case 57:
				ADD_INDEX(54); // 요리도구
				ADD_INDEX(77); // 용용 요리
				ADD_INDEX(98);
				break;
			case 77:
				ADD_INDEX(54);
				ADD_INDEX(57);
				ADD_INDEX(98);
				break;
			case 98:
				ADD_INDEX(54);
				ADD_INDEX(57);
				ADD_INDEX(77);
				break;
			// 환경캐릭 --------------
			case 88:
			case 89:
			case 90:
			case 91:
			case 92:
			case 93:
			case 127:
			case 128:
			case 129:
			case 130:
			case 131:
			case 132:
				// The 88 to 93 and 127 to 132 ranges form a single group of 12. Each member lists
				// the other 11 and skips itself.
				for(int i = 88; i <= 93; i++){if(i != funitureItemIndex){ADD_INDEX(i);}}
				for(int i = 127; i <= 132; i++){if(i != funitureItemIndex){ADD_INDEX(i);}}
				break;
		}
		
		// Search order follows the order entries were added, so when several conflicts are
		// equipped the first listed one is returned.
		for(int i = 0; i < arrayIndex; i ++){
			if(isEquipedItem(dupGameItemIndexArray[i])){
				retItem = (CGameItem)MainGameData.Instance.gameItemArray[dupGameItemIndexArray[i]];
				break;
			}
		}
		
		return retItem;
	}
	
	public static CGameItem getGameItemWithItemIndex(int itemIndex)
	{
		// The bounds-checked lookup. Returns null instead of throwing when the index is out of
		// range.
		if(itemIndex < 0 || itemIndex >= MainGameData.Instance.gameItemArray.Count)
		{
			return null;
		}
		
		return (CGameItem)MainGameData.Instance.gameItemArray[itemIndex];
	}
	
	/// <summary>
	/// Returns the first equipped item whose subtype is Pet, or null if none is equipped.
	/// </summary>
	public static CGameItem getEquipedPetItem()
	{
		CGameItem gameItem = null;
		for(int i = 0; i < MainGameData.Instance.actor.equipGameItemArray.Count; i++)
		{
			gameItem = (CGameItem)MainGameData.Instance.gameItemArray[(int)MainGameData.Instance.actor.equipGameItemArray[i]];
			if(gameItem.itemSubType == (int)ePPItemSubType.Pet)
			{
				return gameItem;
			}
		}
		return null;
	}
}
