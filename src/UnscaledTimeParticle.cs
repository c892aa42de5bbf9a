/*
 * Advances its particle system by unscaled time each frame, so effects keep moving when timeScale
 * is slowed or zero; DisableEmit stops new particles while existing ones play out.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour
{

	private ParticleSystem particleSystem;
	
	void Awake()
	{
		particleSystem = GetComponent<ParticleSystem>();
	}
	
	void OnEnable()
	{
		particleSystem.Play();
		ParticleSystem.EmissionModule module = particleSystem.emission;
		module.enabled = true;
	}
	void Update ()
	{
		particleSystem.Simulate(Time.unscaledDeltaTime, true, false);
	}
	public void DisableEmit()
	{
		ParticleSystem.EmissionModule module = particleSystem.emission;
		module.enabled = false;
	}
}
