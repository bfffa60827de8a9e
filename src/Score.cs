/*
 * Holds the score, clamps it, and animates the displayed number upward toward it each frame.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
	public int score;
	int disp_score = 0;
	public Num text_mesh;
	public GetScore get_score;
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (disp_score < score) {
						// Steps by 10 while more than 5 behind, else by 5, then snaps down; for
						// example, 0 to 23 shows 10, 20, 25, then 23.
						if( disp_score + 5 < score ){
							disp_score += 10;
						} else {
							disp_score += 5;
						}
				} else {
						disp_score = score;
				}
		
				text_mesh.num = disp_score;
	
	
		}
	
		public void AddScore (int p)
		{
				score += p;
				get_score.Pop (p);
		
				// Clamped after the popup, so get_score shows the raw amount added.
				if (score < 0) {
						score = 0;
				}
				if (score > 99999999) {
						score = 99999999;
				}
		}
}
