// Stand-in for NGUI (the UI library of the Unity game): the touch side. UICamera's current touch,
// and the scripts that answer the touch messages NGUI's camera sends (OnClick, OnPress, OnHover,
// OnDrag): UIImageButton, UIButtonMessage and UIEventListener.
using System;
using UnityEngine;

// NGUI's camera turns screen touches into messages to the object touched. Here the start program
// sends those messages, and sets currentTouch first.
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 totalDelta;
	}

	// The touch that the message being handled comes from.
	public static MouseOrTouch currentTouch = new MouseOrTouch();
}

// A button that shows one sprite of its target for each state: normal, hovered, pressed.
public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite = string.Empty;
	public string hoverSprite = string.Empty;
	public string pressedSprite = string.Empty;

	void OnHover(bool isOver)
	{
		if (enabled) Show(isOver ? hoverSprite : normalSprite);
	}

	void OnPress(bool pressed)
	{
		if (enabled) Show(pressed ? pressedSprite : normalSprite);
	}

	void Show(string sprite)
	{
		if (target != null && !string.IsNullOrEmpty(sprite)) target.spriteName = sprite;
	}
}

// On a click, sends functionName to target, or to its own object when there is no target.
public class UIButtonMessage : MonoBehaviour
{
	// Set by the code to an object that already exists, so the wiring leaves it alone.
	[NonSerialized] public GameObject target;
	public string functionName = string.Empty;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject receiver = target != null ? target : gameObject;
		receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

// Hands the touch messages its object gets to the delegates the code set.
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	// The object's listener, added when it has none.
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(gameObject, isPressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null) onDrag(gameObject, delta);
	}
}
