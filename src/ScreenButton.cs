/*
 * Shows and hides one screen button or panel by its scale: Open sets it to one and Close to zero.
 * The object stays active either way, so a hidden panel still runs its Start and GameObject.Find
 * still finds a hidden button. The starting scale is laid out in the scene; initState only says
 * whether the button starts open, which State reports until the first Open or Close and which
 * ButtonsPanel reads to bring back the default set. After that State is whatever was asked last.
 * The optional action runs once the button has opened or closed.
 */
using System;
using UnityEngine;

public class ScreenButton : MonoBehaviour
{
	public enum InitState
	{
		OPEN, CLOSED
	}

	public enum ButtonState
	{
		OPEN, CLOSED
	}

	public InitState initState;

	/// <summary>
	/// Only meaningful once isStateSet is true. Until then State is worked out from initState, so
	/// it is right even when read before this object's Awake has run.
	/// </summary>
	ButtonState state;
	bool isStateSet;

	public ButtonState State {
		get {
			if (!isStateSet) {
				return initState == InitState.OPEN ? ButtonState.OPEN : ButtonState.CLOSED;
			}
			return state;
		}
	}

	public void Open ()
	{
		Open (null);
	}

	public void Open (Action callback)
	{
		transform.localScale = Vector3.one;
		SetState (ButtonState.OPEN);
		if (callback != null) {
			callback ();
		}
	}

	public void Close ()
	{
		Close (null);
	}

	public void Close (Action callback)
	{
		transform.localScale = Vector3.zero;
		SetState (ButtonState.CLOSED);
		if (callback != null) {
			callback ();
		}
	}

	void SetState (ButtonState newState)
	{
		state = newState;
		isStateSet = true;
	}
}
