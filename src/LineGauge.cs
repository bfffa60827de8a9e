/*
 * Tracks a gauge value Point in the range 0–1 and scales gauge_sub's x by PointData. PointData
 * climbs toward Point in steps of a tenth of the last gain and drops at once when Point falls.
 * PlusPoint is the only place that changes Point and PointSub together. HealSkill turns on slow
 * regeneration below half, and GameOver turns it off.
 */
using UnityEngine;

public class LineGauge : MonoBehaviour
{
		public tk2dSprite gauge;
		public tk2dSprite gauge_sub;
		private float MaxPoint = 1.0f;
		public float Point = 1.0f;
		public float PointSub = 1.0f;
		public float PointData = 1.0f;
	
		private Vector3 BasePosition = new Vector3 (0, 0, 0);
		private Vector3 Position = new Vector3 (0, 0, 0);
		private float Adds;
		private float CostPoint;
		private float Size_X;
	
		private float heal_time;
		private bool healflg;
		// Use this for initialization
		void Start ()
		{
				BasePosition = Position = gameObject.transform.position;
		
		}
	
		void FixedUpdate ()
		{
				if (Point <= 0) {
						Point = 0;
				}
		
				if (Point != PointData) {
						
						if (Point > PointData) {
								// Example: PlusPoint(0.2) sets Adds to 0.02, so the bar grows over
								// about ten steps. A one-step overshoot below 1 is pulled back
								// next step by the else branch.
								PointData += Adds;
								if (PointData > 1.0f) {
										PointData = Point;
								}
						} else {
								PointData = Point;
						}
			
				
				}
		
				gauge_sub.gameObject.transform.localScale = new Vector3 (PointData, 1, 1);

				if (healflg == true && Point < 0.5) {
						// In FixedUpdate, deltaTime is the fixed step, so heal_time reaches 1
						// after about 2.5 s and then adds roughly 1/30 to Point.
						heal_time += Time.deltaTime / 2.5f;
						Debug.Log (heal_time);
						if (heal_time >= 1) {
								PlusPoint (heal_time / 30.0f);
								heal_time = 0.0f;
						}
				}
		}
	
		public void SetCostPoint (float point)
		{
				CostPoint = point;
		}
	
		/// <summary>
		/// Measures against PointSub, which only PlusPoint refreshes, while CheckGauge reads Point
		/// directly.
		/// </summary>
		public float CheckPoint (float point)
		{
				return PointSub - point;
		}
	
		public float CheckGauge (float point)
		{
		
				return Point - point;
		
		}
	
		/// <summary>
		/// Clamps Point to 0–1 and returns the part of a loss that went below zero; for example,
		/// Point 0.1 plus -0.3 leaves 0 and returns -0.2. Otherwise it returns 0.
		/// </summary>
		public float PlusPoint (float plus_point)
		{
				float ret = 0f;
		
				Point += plus_point;
				Adds = plus_point * 0.1f;
				if (Point > MaxPoint) {
						Point = MaxPoint;
				}
		
				if (Point < 0) {
						ret = Point;
						Point = 0;
				}
				
				PointSub = Point;
				
				return ret;
		}
	
		public void HealSkill ()
		{
				healflg = true;
		}
	
		public void GameOver ()
		{
				healflg = false;
		}
}
