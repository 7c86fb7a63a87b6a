using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Plays sounds on objects of their own.
/// </summary>
public static class AudioHelper
{
	#region Public functions
	/// <summary>
	/// Plays the clip on a new object. Unless it loops, the object is destroyed once the clip has played.
	/// </summary>
	public static void PlayClipAtPoint(AudioClip clip, float volume, AudioMixerGroup group, bool loop)
	{
		GameObject soundObject = new GameObject("Sound");
		AudioSource source = soundObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.outputAudioMixerGroup = group;
		source.loop = loop;
		source.Play();
		if (!loop)
		{
			Object.Destroy(soundObject, clip.length);
		}
	}
	#endregion
}
