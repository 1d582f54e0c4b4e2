using UnityEngine;

/// <summary>
/// Button clips play once, over whatever else sounds, from a source kept across level loads.
/// </summary>
public static class Soundmanager
{
	static AudioSource source;

	public static void PlayVoice(AudioClip clip)
	{
		if (source == null)
		{
			GameObject g = new GameObject("Soundmanager");
			Object.DontDestroyOnLoad(g);
			source = g.AddComponent<AudioSource>();
		}
		source.PlayOneShot(clip);
	}
}
