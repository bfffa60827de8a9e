using UnityEngine;

public class HelpScene : MonoBehaviour {

	public GameObject[] help_page;
	int help_index = 0;
	
	public TitleBase title_base;
	
	public GameObject help_page_all;
	
	
	// Use this for initialization
	void Start () {
	
		ChangeHelpPage(help_index);
	}
	
	// Update is called once per frame
	void Update () {
	
		// The help pages are visible only while the title shows its help screen.
		if(title_base.SceneState != TitleBase.SCENE_HELP)
		{
			if(help_page_all.activeSelf)
			{
				help_page_all.SetActive(false);
			}
		}
		else
		{
			if(!help_page_all.activeSelf)
			{
				help_page_all.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Exactly one page is active. An index outside the array hides all pages.
	/// </summary>
	public void ChangeHelpPage(int index)
	{
		for(int i=0; i < help_page.Length; i++)
		{
			if(i == index)
			{
				help_page[i].gameObject.SetActive(true);
			}
			else
			{
				help_page[i].gameObject.SetActive(false);
			}
		}
		
	}
	
	void ClickNextPage()
	{
		help_index++;
		
		// Wraps from the last page back to the first.
		if(help_index >= help_page.Length)
		{
			help_index = 0;
		}
		
		ChangeHelpPage(help_index);
	}
}
