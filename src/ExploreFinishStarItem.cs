/*
 * The write-only IsChecked shows either the checked or the unchecked star object.
 */
using UnityEngine;
	
public class ExploreFinishStarItem : BaseUI
{
	public GameObject UnCheckedGO;
	public GameObject CheckedGO;

	public bool IsChecked
    {
		set
        {
			UnCheckedGO.SetActive(!value);
			CheckedGO.SetActive(value);
		} 
	}
}
