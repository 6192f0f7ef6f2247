/*
 * Forwards an animation-complete notice by invoking the named method on callbackOwner through
 * SendMessage.
 */
using UnityEngine;

public class exAnimationCompleteCallback : MonoBehaviour
{
		public GameObject callbackOwner;

		void DoAnimationComplete(string callbackFuncName)
		{
				callbackOwner.SendMessage(callbackFuncName, SendMessageOptions.DontRequireReceiver);
		}
}
