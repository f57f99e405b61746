/*
 * Each frame, copies the attached particle system's live particles into an array, adds a velocity
 * increment to each, and writes them back. Start fetches the system, and Update resizes the array
 * to the current particle count before every read.
 */
using UnityEngine;

public class ParticleAcceleration : MonoBehaviour
{

    ParticleSystem particleSystem;
    ParticleSystem.Particle[] particles;

    public float accel;

    public float maxspeed;

    void Start()
    {
        particleSystem = GetComponent<ParticleSystem>();

        // Update reads the live particles again each frame, and resizes the array when their count
        // changes.
        particles = new ParticleSystem.Particle[particleSystem.particleCount];

        particleSystem.GetParticles(particles);

    }

    void Update()
    {
        if (particles.Length != particleSystem.particleCount)
            particles = new ParticleSystem.Particle[particleSystem.particleCount];
        particleSystem.GetParticles(particles);

        for (int i = 0; i < particles.Length; i++)
        {
            ParticleSystem.Particle particle = particles[i];
            // Speed grows by accel per second; for example, speed 2, accel 3 and deltaTime 0.1
            // give 2.3.
            float newSpeed = particle.velocity.magnitude + accel * Time.deltaTime;


            Vector3 dir = new Vector3(1, 1, 1);
            float dist = newSpeed * Time.deltaTime;
            Debug.Log("speed is " + newSpeed);
            // The increment is added equally to x, y and z, so velocity shifts along the diagonal
            // whatever its current direction.
            particle.velocity += dist * dir;

            particles[i] = particle;
        }

        particleSystem.SetParticles(particles, particles.Length);
        

        
        
    }
}
