/*
 * Plays wired clips by name through one AudioSource; Instance is set in Awake, and a name that
 * matches no clip plays nothing.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour
{
	// Singleton pattern:
	public static AudioControl Instance;

	[SerializeField]
	private AudioSource Source;
	[SerializeField]
	private AudioClip[] Clips;

	void Awake()
	{
		Instance = this;
	}

	public void Play(string ClipName)
	{
		foreach (AudioClip Clip in Clips)
		{
			if (Clip.name == ClipName) Source.PlayOneShot(Clip);
		}
	}
}
