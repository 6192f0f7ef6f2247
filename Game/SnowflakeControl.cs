/*
 * Picks a weighted random snowflake sprite, starts it at a random x along the top edge and tweens
 * it linearly down to an x near that start while it spins. Higher sprite indices fall more slowly
 * and spin faster.
 */
using UnityEngine;

public class SnowflakeControl : MonoBehaviour 
{
	public int startPositionX_Min = -300;
	public int startPositionX_Max = 300;
	public int startPositionY = 500;

	public int endPositionX_Min = -30;
	public int endPositionX_Max = 30;
	public int endPositionY = -500;

	public float time = 10;

	private void Start()
	{
		int randomSpriteNum = Random.Range(0, 100);
		// Random.Range(0, 100) yields 0–99, so indices 0–4 get 35%, 15%, 25%, 13% and 12%.
		if (randomSpriteNum < 35) randomSpriteNum = 0; 
		else if (randomSpriteNum < 50) randomSpriteNum = 1; 
		else if (randomSpriteNum < 75) randomSpriteNum = 2; 
		else if (randomSpriteNum < 88) randomSpriteNum = 3; 
		else randomSpriteNum = 4;
		gameObject.GetComponent<UISprite>().spriteName = "bg_snowflake_0" + randomSpriteNum;
		gameObject.GetComponent<UISprite>().MakePixelPerfect();
		
		int startX = Random.Range(startPositionX_Min, startPositionX_Max);
		transform.localPosition = new Vector3(startX, startPositionY, 0);
		// Duration is time plus index, so index 3 takes 13 seconds by default.
		TweenPosition.Begin(gameObject, time + randomSpriteNum, new Vector3(startX + Random.Range(endPositionX_Min, endPositionX_Max), endPositionY, 0)).method = UITweener.Method.Linear;
		// Index 0 spins 0.1 turns per second about z; index 4 spins 0.5.
		gameObject.GetComponent<Spin>().rotationsPerSecond = new Vector3(0, 0, 0.1f * (randomSpriteNum + 1));
	}

	private void DestorySelf()
	{
		Destroy(gameObject);
	}
}
