/*
 * Gives each MonoBehaviour type one scene instance, found the first time it is needed. Instance
 * searches the loaded objects on first access, and searches again after the cached object is
 * destroyed, because Unity's null check treats a destroyed object as null. If it finds more than
 * one, it logs and throws SingletonException. If it finds none, it returns null, which callers
 * such as DataPersistence test for.
 */
using UnityEngine;
using System;

public class SingletonException : Exception
{
    public SingletonException(Type t) : base("Object not found of type: " + t)
    {
    }
}

public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	/// <summary>
	/// Static fields are separate for each T, so every singleton type has its own cache.
	/// </summary>
	static T _instance;

	private static object _lock = new object ();

	public static T Instance
    {
        get
        {
            lock (_lock)
            {
                if (_instance == null)  {
                    // Search for existing instance.
                    _instance = (T)FindObjectOfType (typeof (T));
                    
                    // Ensure there is only one of the singleton in the scene...
                    if (FindObjectsOfType (typeof (T)).Length > 1) {
                        // The count check runs only on a fresh search, so a second instance added
                        // while the cache is valid goes unnoticed.
                        Debug.LogError ("[Singleton] Something went really wrong " + 
                                       " - there should never be more than 1 singleton!" +
                                       " Reopening the scene might fix it. " + _instance.name);
                        throw new SingletonException(typeof (T));
                    }
                    
                    if (_instance == null) {
                        return _instance;
                    }
                }
            
                return _instance;
            }
        }
    }

}
