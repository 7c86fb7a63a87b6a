// Stand-in for the Unity engine, not the engine: renderers, lights, sound and animation that keep
// their state and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial;
		bool ownCopy;

		/// <summary>Reading it gives this renderer its own copy of the material.</summary>
		public Material material
		{
			get
			{
				if (!ownCopy)
				{
					sharedMaterial = new Material { color = sharedMaterial?.color ?? Color.white };
					ownCopy = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				ownCopy = false;
			}
		}
	}

	public sealed class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public float startWidth;
		public float endWidth;
		Vector3[] positions = new Vector3[0];

		public void SetPositions(Vector3[] positions)
		{
			this.positions = (Vector3[])positions.Clone();
		}

		public Vector3 GetPosition(int index)
		{
			return positions[index];
		}

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}
	}

	public sealed class Light : Behaviour
	{
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public Audio.AudioMixerGroup outputAudioMixerGroup;
		bool playing;
		float playedAt;

		/// <summary>From Play until the clip's length has passed, or until Stop when it loops.</summary>
		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.time - playedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			playedAt = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>The state of that name, or null.</summary>
		public AnimationState this[string name]
		{
			get { return states.GetValueOrDefault(name); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public void Play(string animation)
		{
			// This stub records the name even when no state has it, so IsPlaying then reports that
			// name as playing; Unity's Animation.Play instead returns false and plays nothing for
			// a name it cannot play.
			playing = animation;
		}

		public void Stop()
		{
			playing = null;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public sealed class AnimationState
	{
		public float speed = 1;
		public AnimationClip clip;
	}

	public sealed class AnimationClip : Object
	{
		public WrapMode wrapMode;
	}

	public enum WrapMode
	{
		Default,
		Loop
	}
}

namespace UnityEngine.Audio
{
	public sealed class AudioMixerGroup : Object
	{
	}
}
