/*
 * Lays out the actor's stat gauges in a grid when the object wakes: twelve stats in three rows of
 * four, then two more in a fourth row. Each gauge shows the current value, any goal for the
 * actor's ending and the equipment bonus, against one shared maximum from MainGameData. Each gauge
 * is also kept in lstGameObjectForRefresh, and the cheat buttons are hidden after the grid is
 * built.
 */
using UnityEngine;
using System.Collections;

public class StatusFigure : MonoBehaviour {
	
	private MainGameData _game;
	private PPActor _actor;
	
	public GameObject buttonCheatON;
	public GameObject[] buttonCheats;
	
	private ArrayList lstGameObjectForRefresh = new ArrayList();
	
	int tempStatIndex = -1;
	
	#region Monobehavior Functions
	
	// Use this for initialization
	void Awake () {
		
		_game = MainGameData.Instance;
		_actor = MainGameData.Instance.actor;
				
		UpdateContent();
		
		
		
		buttonCheatON.SetActiveRecursively(false);
		foreach( GameObject go in buttonCheats ) {
			go.SetActiveRecursively(false);
		}
	}
	
	#endregion
	#region Functions
	void UpdateContent()
	{
		int startY = 280;
		int gapY = 120;
		
		int maxValue = _game.GetStatMaxValue();
		bool goalHas = false;
		eASGType tempType = eASGType.None;
		int statValue = 0;
		int statIncrease = 0;
		
		int statIndex = 0;
		
		GameObject goprea_statGauge = Resources.Load("Gauge/statGauge") as GameObject;
		
		for( int i = 0 ; i <= 2 ; i++ ) 
		{
			for( int j = 0 ; j <= 3 ; j++ )
			{
				// Row i and column j map to stat index 4i+j+1, so the rows hold stats 1 to 4, 5 to
				// 8 and 9 to 12.
				statIndex = (i*4) + j+1;
				
				goalHas = PPEnding.GetGoalStatValuesWithStatIndex(_actor.actorEndingIndex, (eStat)statIndex, ref tempType, ref statValue, ref statIncrease);
				// A goal above the shared maximum is drawn as 0.
				if( statValue > maxValue) statValue = 0;
				GameObject abilityPrefabs = PPUtil.AddPrefabsObject(goprea_statGauge, gameObject.transform);
				abilityPrefabs.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)statIndex), Color.black, goalHas, maxValue, (_actor.GetAbility((eStat)statIndex)), statValue, _actor.GetEquipItemAbility((eStat)statIndex), true);
				// Columns sit at 35.55555 times 3, 7, 11 and 15, minus 320, which is about -213,
				// -71, 71 and 213; rows step down by 120 from 280.
				abilityPrefabs.transform.localPosition = new Vector3(35.55555f * (4*(j+1)-1) - 320, startY - (gapY * i) , 0);
				lstGameObjectForRefresh.Add(abilityPrefabs);
			}
		}
		
		// Stats 13 and 14 take the two middle columns (i of 2 and 3) of a fourth row at y -80.
		for( int i = 2 ; i <= 3 ; i++ ) {
			statIndex = 11 + i;
			
			goalHas = PPEnding.GetGoalStatValuesWithStatIndex(_actor.actorEndingIndex, (eStat)statIndex, ref tempType, ref statValue, ref statIncrease);
			if( statValue > maxValue) statValue = 0;
			GameObject abilityPrefabs = PPUtil.AddPrefabsObject(goprea_statGauge, gameObject.transform);
			abilityPrefabs.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)statIndex), Color.black, goalHas, maxValue, (_actor.GetAbility((eStat)statIndex)), statValue, _actor.GetEquipItemAbility((eStat)statIndex), true);
			abilityPrefabs.transform.localPosition = new Vector3(35.55555f * (4*i-1) -320, startY - (gapY * 3) , 0);
			lstGameObjectForRefresh.Add(abilityPrefabs);
		}
		
		goprea_statGauge = null;
	}
	
	#endregion
	
}
