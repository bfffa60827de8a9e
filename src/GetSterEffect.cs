using UnityEngine;

/// <summary>
/// The big star's pickup effect object. Nothing calls a member of it.
/// </summary>
public class GetSterEffect : MonoBehaviour {
}
