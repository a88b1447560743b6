/*
 * On start, shows only the LocalityItem children whose country matches the player's chosen locale
 * and hides all the others.
 */
using UnityEngine;

public class PlayerLocaleTagger : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		int LocaleId = LocaleSelectionManager.GetLocale();
		ActivateFor(LocaleId);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ActivateFor(int Id)
	{
		LocaleSelectionManager.Country CountryData = LocaleSelectionManager.GetCountry(Id);

		// GetComponentsInChildren skips inactive objects by default, so only items active when
		// Start runs are found.
		LocalityItem[] Localities = GetComponentsInChildren<LocalityItem>();

		for (int i = 0; i < Localities.Length; i++)
		{
			if (Localities[i]._Country == CountryData)
			{
				Localities[i].gameObject.SetActive(true);
			}
			else
			{
				Localities[i].gameObject.SetActive(false);
			}
		}
	}
}
