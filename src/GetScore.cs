using UnityEngine;

/// <summary>
/// Spawns a floating score number at this object's position.
/// </summary>
public class GetScore : MonoBehaviour {

	// ポップスコア.
	public PopScore pop_score_prefab;



	// Use this for initialization
	void Start () {

        
	
	}
	
	// Update is called once per frame
	void Update () {

    }

    public void Pop(int score)
    {
		// ポップスコアを作成する.

		PopScore wk_pop_score = (PopScore)Instantiate(pop_score_prefab, transform.position, new Quaternion());

        wk_pop_score.Pop(score);

    }




}
