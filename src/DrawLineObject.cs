/*
 * Keeps a spawned line segment fully visible for LifeTime seconds. It then lowers its sprite alpha
 * by 0.1 each physics step and destroys the object once alpha reaches zero.
 */
using UnityEngine;

public class DrawLineObject:MonoBehaviour
{
	private tk2dSprite sprite;
	public float LifeTime=3.0f;
	Color color = new Color(1,1,1,1);
	
	void Start()
	{
		sprite = transform.GetComponent<tk2dSprite> ();
		sprite.color = color;
	}
	
	void FixedUpdate () {
		if (LifeTime > 0.0f)
		{
			LifeTime -= Time.deltaTime;
		}
		else
		{
			if(color.a>0.0f)
			{
				color.a-=0.1f;
			}
			else
			{
			Destroy (gameObject,0.0f);
			}
			sprite.color = color;	
		}
	}
}
