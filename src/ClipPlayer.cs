using UnityEngine;

/// <summary>
/// Plays random clips on a source: once on demand, and while enabled after each pause between length
/// and totalLength seconds in which the source was idle.
/// </summary>
public class ClipPlayer : MonoBehaviour
{
	#region Public variables
	public AudioClip[] clips;
	public AudioSource source;
	public float length;
	public float totalLength;
	public bool enable;
	#endregion
	#region Private variables
	float? playAt;
	#endregion
	#region Public functions
	public void SetEnabled(bool value)
	{
		enable = value;
	}
	
	/// <summary>
	/// Without interrupt, plays only when the source is idle.
	/// </summary>
	public void PlayOnce(bool interrupt)
	{
		if (interrupt || !source.isPlaying)
		{
			PlayRandomClip();
		}
	}
	#endregion
	#region MonoBehaviour functions
	void Update ()
	{
		if (!enable || source.isPlaying)
		{
			playAt = null;
			return;
		}
		if (playAt == null)
		{
			playAt = Time.time + Random.Range(length, totalLength);
		}
		else if (Time.time >= playAt)
		{
			playAt = null;
			PlayRandomClip();
		}
	}
	#endregion
	#region Private functions
	private void PlayRandomClip()
	{
		if (clips == null || clips.Length == 0)
		{
			return;
		}
		source.clip = clips[Random.Range(0, clips.Length)];
		source.Play();
	}
	#endregion
}
