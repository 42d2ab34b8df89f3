using UnityEngine;

/// <summary>
/// One component of type T in the scene: instance is set when it wakes; GetI makes one where there is none yet.
/// </summary>
public class Singleton_Mono<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	public static T instance;

	public static T GetI
	{
		get
		{
			if (instance == null)
				new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}

	protected virtual void Awake()
	{
		instance = this as T;
	}
}
