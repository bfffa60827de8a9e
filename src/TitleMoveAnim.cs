/*
 * Starts iTween animations at Start from the inspector settings. MoveFrom slides the object in
 * from a local offset, and ColorTo tweens the sprite from startColor to endColor, ping-ponging if
 * pinponRoop is set. Each tween gets its own parameter Hashtable.
 */
using UnityEngine;
using System.Collections;

public class TitleMoveAnim : MonoBehaviour
{
		public bool MoveFlg;
		public bool ColorFlg;
		public MoveSetting moveSetting;
		public ColorSetting colorSetting;
		
		Hashtable table = new Hashtable ();
		// Use this for initialization
		void Start ()
		{
		
				if (MoveFlg) {
						// A zero offset on an axis leaves that key out, so MoveFrom does not
						// animate that axis.
						if (moveSetting.x != 0) {
								table.Add ("x", moveSetting.x);
						}
						if (moveSetting.y != 0) {
								table.Add ("y", moveSetting.y);
						}
			
						table.Add ("time", moveSetting.useTime);
						table.Add ("delay", moveSetting.delay);
						table.Add ("easetype", moveSetting.easeType);
						// islocal makes x and y offsets in local coordinates.
						table.Add ("islocal", true);
			
						iTween.MoveFrom (gameObject, table);
				}
		
				if (ColorFlg) {
			
						// A fresh table keeps the move keys from being passed to ColorTo.
						table = new Hashtable ();
				
						// Set directly because ColorTo only tweens toward a target colour.
						transform.GetComponent<tk2dSprite> ().color = colorSetting.startColor;
						table.Add ("color", colorSetting.endColor);
						table.Add ("time", colorSetting.useTime);
						table.Add ("delay", colorSetting.delay);
						table.Add ("easetype", colorSetting.easeType);
						if (colorSetting.pinponRoop) {
								table.Add ("looptype", iTween.LoopType.pingPong);
						}
					
				
						iTween.ColorTo (gameObject, table);
				}
		}
	
	
		/// <summary>
		/// Serializable so the nested settings can be edited in the inspector.
		/// </summary>
		[System.Serializable]
		public class MoveSetting
		{
				public float delay;
				public float x;
				public float y;
				public float useTime;
				public iTween.EaseType easeType = iTween.EaseType.linear;
		}
	
		[System.Serializable]
		public class ColorSetting
		{
				public float delay;
				public Color startColor;
				public Color endColor;
				public float useTime;
				public bool pinponRoop;
				public iTween.EaseType easeType = iTween.EaseType.linear;
		}
	
	
}
