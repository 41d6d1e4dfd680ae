// Stand-ins for the engine's sound and particle parts. There is no sound device here, so a sound
// is logged with the clip that would play; particles are only kept, not simulated.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("Sound : " + clip + " plays on " + name);
		}

		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("Sound : " + clip + " plays at " + position);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component
	{
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 velocity;
			public Color32 color;
		}

		public bool enableEmission = true;
		Particle[] particles = new Particle[0];

		public int particleCount { get { return particles.Length; } }

		public int GetParticles(Particle[] buffer)
		{
			int n = Math.Min(buffer.Length, particles.Length);
			Array.Copy(particles, buffer, n);
			return n;
		}

		public void SetParticles(Particle[] buffer, int size)
		{
			particles = new Particle[size];
			Array.Copy(buffer, particles, size);
		}
	}
}
