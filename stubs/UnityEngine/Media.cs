// Stand-in for the Unity engine, not Unity itself: audio and particles keep state only; nothing is
// heard or drawn.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1;
	}

	public static class AudioSettings
	{
		public static double dspTime => Engine.time;
	}

	/// <summary>Plays for the clip's length.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		double until = -1;

		public bool isPlaying => Engine.time < until;

		public void Play () => until = Engine.time + (clip == null ? 0 : clip.length);
		public void PlayScheduled (double time) => until = time + (clip == null ? 0 : clip.length);
		public void Stop () => until = -1;

		public void PlayOneShot (AudioClip clip, float volumeScale = 1)
		{
			if (clip != null && Engine.time + clip.length > until)
				until = Engine.time + clip.length;
		}
	}

	/// <summary>Plays for its duration, from its first activation when playOnAwake is set.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool playOnAwake = true;
		public float startSpeed;
		public Color startColor;
		public bool enableEmission = true;
		[System.NonSerialized] bool started;
		double until = -1;

		public bool isPlaying => Engine.time < until;

		public void Play () => until = Engine.time + duration;

		internal override void Sync ()
		{
			if (!started && Engine.IsLive (gameObject)) {
				started = true;
				if (playOnAwake)
					Play ();
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Material : Object { }

	public class LensFlare : Behaviour { }
}
