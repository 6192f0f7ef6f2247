/*
 * Destroys its own object when sent the DestorySelf message.
 */
using UnityEngine;

public class StatChangeControl : MonoBehaviour 
{
	public StatChangeControl()
	{
		
	}
	
	private void DestorySelf()
	{
		Destroy(this.gameObject);
	}
}
