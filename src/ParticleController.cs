/*
 * Each frame, every live particle's velocity is pulled toward zero by 0.05 on each axis and its
 * alpha is set to 80. This acts as a drag applied per frame rather than per second.
 */
using UnityEngine;

[System.Serializable]
public class ParticleController : MonoBehaviour {
	public ParticleSystem ps;
	public ParticleEmitter pe;
	
	// Use this for initialization
	public virtual void Start () {
		ps = gameObject.particleSystem;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Particle is a struct, so the particles are copied out, changed, stored back into the
		// array and written with SetParticles for the count GetParticles returned.
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[ps.particleCount];
		int length = ps.GetParticles(particles);
		for (int i = 0; i < length; i++)
		{
			ParticleSystem.Particle particle = particles[i];

			// Each component moves 0.05 toward zero and is clamped at zero instead of crossing it,
			// so x of 0.12 becomes 0.07, then 0.02, then 0. A zero component takes the else
			// branch, gets 0.05 added and is clamped straight back to 0.
			if ( particle.velocity.x > 0 ) {
				particle.velocity = new Vector3(particle.velocity.x - 0.05f, particle.velocity.y, particle.velocity.z);
				if ( particle.velocity.x < 0 )
					particle.velocity = new Vector3(0, particle.velocity.y, particle.velocity.z );
			}
			else {
				particle.velocity = new Vector3(particle.velocity.x + 0.05f, particle.velocity.y, particle.velocity.z);
				if ( particle.velocity.x > 0 )
					particle.velocity = new Vector3(0, particle.velocity.y, particle.velocity.z );
			}

			if ( particle.velocity.y > 0 ) {
				particle.velocity = new Vector3(particle.velocity.x, particle.velocity.y - 0.05f, particle.velocity.z);
				if ( particle.velocity.y < 0 )
					particle.velocity = new Vector3(particle.velocity.x, 0, particle.velocity.z );
			}
			else {
				particle.velocity = new Vector3(particle.velocity.x, particle.velocity.y + 0.05f, particle.velocity.z);
				if ( particle.velocity.y > 0 )
					particle.velocity = new Vector3(particle.velocity.x, 0, particle.velocity.z );
			}

			if ( particle.velocity.z > 0 ) {
				particle.velocity = new Vector3(particle.velocity.x, particle.velocity.y, particle.velocity.z - 0.05f);
				if ( particle.velocity.z < 0 )
					particle.velocity = new Vector3(particle.velocity.x, particle.velocity.y, 0);
			}
			else {
				particle.velocity = new Vector3(particle.velocity.x, particle.velocity.y, particle.velocity.z + 0.05f);
				if ( particle.velocity.z > 0 )
					particle.velocity = new Vector3(particle.velocity.x, particle.velocity.y, 0);
			}

			Color32 c = particle.color;
			c.a = 80;
			particle.color = c;
			particles[i] = particle;
		}
		ps.SetParticles(particles, length);
	}
}
