/*
 * Builds one stat gauge for each cached ability and later swaps them out when the values change.
 * init creates the gauges in the order of MainGameData's cacheAbilityArray, places them and keeps
 * them in stat under the same indices. UpdateStat writes each cached updateValue into the actor
 * and builds a new gauge that also gets the change. The new gauge takes the old one's slot and
 * position, and the old one is destroyed. init must run first, and the cache must not grow between
 * the two calls.
 */
using UnityEngine;
using System.Collections;
using System;

public class StatGuageList : MonoBehaviour
{
	/// <summary>
	/// Holds the gauge GameObjects, indexed in the same order as cacheAbilityArray.
	/// </summary>
	ArrayList stat = new ArrayList();
	

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Adds new gauges to stat without clearing it, so calling it twice leaves extra entries and
	/// extra gauges.
	/// </summary>
	public void init ()
	{		
		float startX = -260;
		
		MainGameData mgd = MainGameData.Instance;
		Debug.Log ("####### count=" + mgd.cacheAbilityArray.Count);
		
        for (int i = 0; i < mgd.cacheAbilityArray.Count; i++)
		{
			CCacheAbilityItem cai = (CCacheAbilityItem)mgd.cacheAbilityArray[i];
			
			int maxStatValue = mgd.GetStatMaxValue();
			bool isEnterpriseStat = false;
			eASGType asgType = eASGType.None;
			int borderBase = 0;
			int borderExtend = 0;
			
			// Returns whether this stat is a goal stat for the actor's ending, and that flag is
			// passed to the gauge. The out values asgType, borderBase and borderExtend are not
			// used here.
			isEnterpriseStat = PPEnding.GetGoalStatValuesWithStatIndex(mgd.actor.actorEndingIndex, (eStat)cai.abilityIndex, 
				ref asgType, ref borderBase, ref borderExtend);
			
			// By default the gauges sit 100 units apart starting at x=-260. For example, i=2 gives
			// x=-60.
			Vector3 pos = new Vector3((float)(startX + (100*i)), -248, -301);
			if (mgd.cacheAbilityArray.Count > 6 && i > 0)
			{
				// With more than six stats, the gauges share a 260-wide span instead, using
				// integer division. For example, with count=8, 260/7=37, so i=7 lands at x=-1 and
				// i=0 stays at -260.
				pos.Set((float)(startX + (260/(mgd.cacheAbilityArray.Count-1))*i), -248, -301);
			}
			else if (i > 5)
			{
				pos.Set((float)(startX + 50*(i-6)), -200, -100);
				
			}			
			
			GameObject	guage = PPGauge.MakeStatGauge(
				PPUtil.GetStatName((eStat)cai.abilityIndex), 
				Color.white, 
				isEnterpriseStat, 
				maxStatValue,
				mgd.actor.GetAbility((eStat)cai.abilityIndex), 
				0, 
				0, 
				false, 0f, 0, 0,  
				0, 0f, 0f);
			// Stored before being reparented, so index i matches ability i.
			stat.Add(guage);
			
			guage.transform.parent = gameObject.transform;
			
			guage.transform.localPosition = pos;
			guage.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		}
	}
	
 	/// <summary>
 	/// Assumes stat has at least as many entries as cacheAbilityArray; otherwise stat[i] throws.
 	/// </summary>
 	public void UpdateStat()
	{
		MainGameData mgd = MainGameData.Instance;
		for (int i = 0; i < mgd.cacheAbilityArray.Count; i++)
		{
			CCacheAbilityItem cai = (CCacheAbilityItem)mgd.cacheAbilityArray[i];
			
			// Reading the value before SetAbility gives the delta passed to the new gauge as
			// newValue-oldValue. For example, 40→45 passes 5.
			int oldValue = mgd.actor.GetAbility((eStat)cai.abilityIndex);
			mgd.actor.SetAbility((eStat)cai.abilityIndex, cai.updateValue);
			
			int maxStatValue = mgd.GetStatMaxValue();
			bool isEnterpriseStat = false;
			eASGType asgType = eASGType.None;
			int borderBase = 0;
			int borderExtend = 0;
			
			isEnterpriseStat = PPEnding.GetGoalStatValuesWithStatIndex(mgd.actor.actorEndingIndex, (eStat)cai.abilityIndex, 
				ref asgType, ref borderBase, ref borderExtend);
			
			
			int newValue = mgd.actor.GetAbility((eStat)cai.abilityIndex);
			// Unlike init, this passes the change and the current animation speed to the gauge.
			GameObject	guage = PPGauge.MakeStatGauge(
				PPUtil.GetStatName((eStat)cai.abilityIndex), 
				Color.white, 
				isEnterpriseStat, 
				maxStatValue,
				newValue, 
				0, 
				0, 
				false, 0f, 0, 0,  
				newValue-oldValue,
				0, mgd.aniSpeed);
			
			GameObject oValue = (GameObject)stat[i];
			
			guage.transform.parent = gameObject.transform;
			// Takes the old gauge's position so the layout set by init is kept.
			guage.transform.localPosition = oValue.transform.localPosition;
			guage.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			stat[i] = guage;
			
			// The old gauge is destroyed only after its slot in stat has been replaced.
			GameObject.Destroy(oValue);
			oValue = null;
		}
	}
}
