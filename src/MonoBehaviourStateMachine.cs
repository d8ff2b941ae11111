/*
 * Keeps one component of each type as a state and enables only the current one. Subclasses
 * register states with Add, which throws on a duplicate type. ChangeState disables every state and
 * then enables the target, and an unregistered type throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MonoBehaviourStateMachine : MonoBehaviour
{
	Dictionary<Type, MonoBehaviour> states = new Dictionary<Type, MonoBehaviour>();

	protected void Add<T>() where T : MonoBehaviour
	{
		states.Add(typeof(T), GetComponent<T>());
	}

	void DisableAll()
	{
		foreach (var state in states.Values) {
			state.enabled = false;
		}
	}

	public void ChangeState<T>() where T : MonoBehaviour
	{
		DisableAll();
		states[typeof(T)].enabled = true;
	}

	public T GetState<T>() where T : MonoBehaviour
	{
		return (T) states[typeof(T)];
	}
}
