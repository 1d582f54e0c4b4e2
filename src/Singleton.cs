using UnityEngine;

/// <summary>
/// The first instance stays across level loads; a copy that a later load brings is destroyed
/// before its Start.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance;

	protected virtual void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this as T;
		DontDestroyOnLoad(gameObject);
	}
}
