using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps one static instance per T. A component created by the constructor registers itself;
/// otherwise Instance adds one to the shared persistent object on first access.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : class
{
	protected static T _instance;
	
	public Singleton ()
	{
		// Runs on every construction, so the newest T replaces any earlier instance.
		_instance = this as T;
	}
	static Singleton ()
	{
	}
	public static T Instance {
		get {
			if (_instance == null) {
                _instance = SingletonManager.gameObject.AddComponent(typeof (T)) as T;
			}
			return _instance;
		}
	}

	public static void Instantiate ()
	{
		_instance = Singleton<T>.Instance;
	}

	public void ExecuteAfterCoroutine(IEnumerator coroutine, System.Action action)
	{
		StartCoroutine (ExecuteAfterCoroutineActual(coroutine, action));
	}
	
	/// <summary>
	/// Internally used method to start a coroutine, wait for it to finish, and then execute an action.
	/// </summary>
	/// <param name="coroutine">Coroutine to execute.</param>
	/// <param name="action">Action to carryout after coroutine completion.</param>
	public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, System.Action action)
	{
		// Runs action only after the given coroutine finishes, because it yields on it first.
		yield return StartCoroutine (coroutine);
		action ();
	}
}

//Singleton Manager Class
public class SingletonManager {

private static GameObject _gameObject = null;
	
	public static GameObject gameObject
	{
		get {
			if (_gameObject == null)
			{
				// Created on demand and kept across scene loads so that singletons added to it
				// survive too.
				_gameObject = new GameObject("-SingletonManager");
				Object.DontDestroyOnLoad(_gameObject);
			}
			return _gameObject;
		}
	}
}
