/*
 * Plays or stops the attached particle system on request; once SmokeNone has been called, every
 * later StartParticle call stops it instead.
 */
using UnityEngine;

public class Smoke : MonoBehaviour {

	private ParticleSystem particle;
	private bool smokeflg=true;
	
	// Use this for initialization
	void Start () {
		particle = gameObject.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void StartParticle(bool flg)
	{
		if(smokeflg)
		{
			if(flg)
			{
				// Play is skipped while the system is already playing, so emission is not
				// restarted.
				if(!particle.isPlaying)
				{
					particle.Play();
				}
			}
			else
			{
				if(!particle.isStopped)
				{
					particle.Stop();
				}
			}
		}
		else
		{
			particle.Stop();
		}
	}
	
	public void SmokeNone()
	{
		smokeflg = false;
	}
	
}
