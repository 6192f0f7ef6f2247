/*
 * Spawns copies of a prefab under this object at a jittered interval, keeps the prefab's scale on
 * each, and names DestorySelf as the finish message of each copy's position tween.
 */
using UnityEngine;

public class AniControl : MonoBehaviour {
	public GameObject		prefAniObject;		// Prefab object for animation
	public float			makeDealy = 1.0f;	// Delay time for new animation object

	private Vector3			localScale;
	private float			currentDealy;
	
	void Awake()
	{
		currentDealy = makeDealy;
		localScale = prefAniObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		currentDealy -= Time.deltaTime;
		
		if(currentDealy <= 0)
		{
			// Integer Range(0, 10) gives 0 to 9, so the next delay is makeDealy minus 0.5 to plus
			// 0.4 seconds; with 1.0 that is 0.5 to 1.4.
			currentDealy = makeDealy + (UnityEngine.Random.Range(0, 10) - 5) * 0.1f;
			
			GameObject		goAniObject;

			goAniObject = Instantiate(prefAniObject) as GameObject;

			goAniObject.transform.parent = transform;
			goAniObject.transform.position = new Vector3(0, 0, 0);
			goAniObject.transform.localScale = localScale;
			goAniObject.GetComponent<TweenPosition>().callWhenFinished = "DestorySelf";
		}
	}
}
