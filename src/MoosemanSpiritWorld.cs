/*
 * Switches the player between the human and spirit worlds. Each switch plays a sound and moves
 * this object and its child MoosemanColliders to the matching layer. It also resets the timer and
 * calls the subscribed actions in subscription order. Update switches on release of the spirit
 * button, and canEnter blocks both manual and scripted switches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MoosemanSpiritWorld : SingletonBehaviour<MoosemanSpiritWorld>
{
	public float exitDelta;
	public bool canEnter;
	public bool inSpiritWorld;

	public AudioSource audioOnWorldChange;

	MoosemanColliders colliders;

	float elapsed;
	bool pressed;

    /// <summary>
    /// These lists are filled in pairs by SubscribeToSpiritWorld, and entries are never removed.
    /// </summary>
    List<Action> enterSpiritWorldActions = new List<Action>();
    List<Action> exitSpiritWorldActions = new List<Action>();

	void Start()
	{
		colliders = GetComponentInChildren<MoosemanColliders>();
	}

	public void SubscribeToSpiritWorld(Action enterAction, Action exitAction)
	{
		enterSpiritWorldActions.Add(enterAction);
		exitSpiritWorldActions.Add(exitAction);
	}

	void NotifySubscribersOnEnter()
	{
		foreach (var action in enterSpiritWorldActions)
		{
			action();
		}
	}

	void NotifySubscribersOnExit()
	{
		foreach (var action in exitSpiritWorldActions)
		{
			action();
		}
	}

    public void EnterSpiritWorld()
    {
	    if (!canEnter) return;

        pressed = false;

		audioOnWorldChange.Play();
		ChangeLayer(Layers.MOOSEMAN_SPIRIT);

        inSpiritWorld = true;
        elapsed = 0f;

		NotifySubscribersOnEnter();
    }

    void ChangeLayer(int newLayer)
    {
	    gameObject.layer = newLayer;
		colliders.gameObject.layer = newLayer;
    }

    public void ExitSpiritWorld()
    {
        if (!canEnter) return;

        pressed = false;

		audioOnWorldChange.Play();
		ChangeLayer(Layers.MOOSEMAN_HUMAN);

		inSpiritWorld = false;
        elapsed = 0f;

		NotifySubscribersOnExit();

    }

    void Update()
    {
        elapsed += Time.deltaTime;

		// A press counts only exitDelta seconds after the last switch. With exitDelta 0.5,
		// pressing 0.3 s after entering does nothing.
		if (canEnter && InputManager.SpiritPressed() && !inSpiritWorld && elapsed >= exitDelta)
			pressed = true;

		if (canEnter && InputManager.SpiritPressed() && inSpiritWorld && elapsed >= exitDelta)
			pressed = true;

		if (pressed && !inSpiritWorld)
		{
			if(!InputManager.SpiritPressed())
			{
				EnterSpiritWorld ();
				pressed = false;
			}
		}

		// This runs after the block above has cleared pressed, so one release switches worlds only
		// once.
		if (pressed && inSpiritWorld)
		{
			if(!InputManager.SpiritPressed())
			{
				ExitSpiritWorld ();
				pressed = false;
			}
		}
    }
}
