using UnityEngine;

/// <summary>
/// The world ranking screen's object on the title. Nothing calls a member of it.
/// </summary>
public class WorldRanking : MonoBehaviour {
}
