/*
 * Moves a particle object along a Bezier path from its start to StarPosition, re-reading that
 * target's position each step. t advances by 0.02 per step, so the end is reached after 50 steps;
 * the particles then stop emitting, and the object is destroyed about 1.5 seconds later.
 */
using UnityEngine;

public class MoveStarParticle : MonoBehaviour
{
	
	private	Bezier	myBezier;
	private float t;
	public GameObject StarPosition;
	public ParticleSystem particle;
	
	private float life_time=1.5f;
	
	void Start()
	{
		myBezier = new Bezier(gameObject.transform.position,
			Random.insideUnitCircle*10,Random.insideUnitCircle*30,StarPosition.transform.position);
	}
	
	void FixedUpdate()
	{
		myBezier.p3 = StarPosition.transform.position;
		var currPoint = myBezier.GetPointAtTime(t);
		transform.position = currPoint;
		t += 0.02f;
		if(t>=1.0f)
		{
			t = 1.0f;
			if(life_time>0)
			{
				if(!particle.isStopped)
				{
					particle.Stop();
				}
				life_time -= Time.deltaTime;
			}
			else 
			{
			Destroy(gameObject);
			}
		}
	}
}
