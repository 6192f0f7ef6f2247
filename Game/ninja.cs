/*
 * Plays the named clip on this object's Animation component when asked.
 */
using System;
using UnityEngine;

[Serializable]
public class ninja : MonoBehaviour
{
	public virtual void PlayAnimationClip(string anim)
	{
		animation.Play(anim);
	}

	public virtual void Main()
	{
	}
}
