/*
 * Lazily finds the scene's T component with FindObjectOfType on the first Instance read and caches
 * it; if there is none, it logs an error and returns null.
 */
using UnityEngine;

/// <summary>
/// How to Use
/// SingletonMonoBehaviour<SampleSingleton>.Instance.Method
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	// Singleton instance
	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType (typeof(T)) as T;
				if (instance == null) {
		 			Debug.LogError(typeof(T) + "is nothing");
				}
			}
			return instance;
		}
	}
}
