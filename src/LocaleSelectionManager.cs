/*
 * Lets the player choose a country from a horizontally scrolling strip and stores the choice in
 * PlayerPrefs as a 1-based order id. Static tables give each country its id and its possible
 * opponents, and GetCountry turns a stored id back into a country. Start lays out the LocalityItem
 * children by id, the arrow handlers move a selection index, and Update slides Content toward that
 * index. OnSelect saves the id equal to the index plus one and loads the loading scene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Locale selection manager.
/// </summary>
public class LocaleSelectionManager : MonoBehaviour {
	public enum Country
	{
		USA = 0,
		Russia,
		Canada,
		England,
		Germany,
		China,	
		France,
		Brazil,
		Ukraine,
		India,
		Iran,
		Australia,
		Israel,
		Japan,
		Pakistan,
		Thailand,
		Vietnam
	}
	/// <summary>
	/// PlayerPrefs key under which the chosen id is stored; GetLocale and SetLocale both use it.
	/// </summary>
	public const string TANK_FUTURE_FORCE_LOCALE = "TANK_FUTURE_FORCE_LOCALE";
	/// <summary>
	/// Display position and stored id for each country, starting at 1; these ids do not follow the
	/// enum values, e.g. England is 3 while Canada is 4.
	/// </summary>
	public static Dictionary<Country, int> CountryOrder = new Dictionary<Country, int>
	{{Country.USA, 1},
		{Country.Russia, 2},
		{Country.Canada, 4},
		{Country.England, 3},
		{Country.Germany, 5},
		{Country.China, 6},
		{Country.France, 7},
		{Country.Brazil, 8},
		{Country.Ukraine, 9},
		{Country.India, 10},
		{Country.Iran, 11},
		{Country.Australia, 12},
		{Country.Israel, 13},
		{Country.Japan, 14},
		{Country.Pakistan, 15},
		{Country.Thailand, 16},
		{Country.Vietnam, 17}
	};
	/// <summary>
	/// Possible opponents for each country; EnemyLocaleTagger picks one entry at random, so every
	/// array here must be non-empty.
	/// </summary>
	public static Dictionary<Country, Country[]> EnemyMapping = new Dictionary<Country, Country[]>()
	{
		{ Country.USA, 			new Country[]{Country.Russia, Country.Iran } },
		{ Country.Russia, 		new Country[]{Country.USA } },
		{ Country.Canada, 		new Country[]{Country.Vietnam, Country.Germany } },
		{ Country.England, 		new Country[]{Country.Germany, Country.Australia, Country.China } },
		{ Country.Germany, 		new Country[]{Country.England, Country.France } },
		{ Country.China, 		new Country[]{Country.USA, Country.England, Country.India } },
		{ Country.France, 		new Country[]{Country.Germany,Country.Israel } },
		{ Country.Brazil, 		new Country[]{Country.Germany, Country.Russia } },
		{ Country.Ukraine, 		new Country[]{Country.Russia, Country.Japan } },
		{ Country.India, 		new Country[]{Country.Pakistan, Country.China } },
		{ Country.Iran, 		new Country[]{Country.Israel, Country.USA, Country.Australia} },
		{ Country.Australia, 	new Country[]{Country.England, Country.India, Country.USA} },
		{ Country.Israel, 		new Country[]{Country.China, Country.Iran} },
		{ Country.Japan, 		new Country[]{Country.USA, Country.England} },
		{ Country.Pakistan, 	new Country[]{Country.India, Country.Israel} },
		{ Country.Thailand, 	new Country[]{Country.France} },
		{ Country.Vietnam, 		new Country[]{Country.USA, Country.Israel} }
	};

	/// <summary>
	/// Reverse lookup of CountryOrder by a linear scan of its keys.
	/// </summary>
	public static Country GetCountry(int id) {
		foreach(Country c in CountryOrder.Keys)
		{
			if(CountryOrder[c] == id)
				return c;
		}
		// Any id that matches nothing, including -1 from GetLocale when nothing is saved, yields
		// USA.
		return Country.USA;
	}

	public float Jump;
	public Transform Content;
	private int ElementCount;
	private int Index;

	private LocalityItem[] locales;

	// Use this for initialization
	void Start () {
		const float X = -275;
		const float Gap = 200;
		LocalityItem[] Countries = GetComponentsInChildren<LocalityItem>();
		foreach(LocalityItem country in Countries)
		{
			// Places each item at x = -275 + (id - 1) * 200 and keeps its y and z, so Russia (2)
			// sits at -75 and Vietnam (17) at 2925.
			country.transform.localPosition = Vector3.right * (X + (CountryOrder[country._Country] - 1) * Gap) + Vector3.up * country.transform.localPosition.y + Vector3.forward * country.transform.localPosition.z;
		}
		ElementCount = Countries.Length;
	}
	
	// Update is called once per frame
	void Update () {
		// Eases Content toward x = -Index * Jump; each step's size scales with frame time at a
		// rate of 3.
		Content.localPosition = Vector3.Lerp(Content.localPosition, new Vector3(Index * Jump * -1, Content.localPosition.y, Content.localPosition.z), Time.deltaTime * 3);
	}

	void OnRightArrow() {
		// Keeps Index within 0 to ElementCount - 1.
		if(Index < ElementCount - 1) Index++;
	}

	void OnLeftArrow() {
		if(Index > 0) Index--;
	}

	void OnSelect() {
		LocalityItem[] Countries = GetComponentsInChildren<LocalityItem>();
		foreach(LocalityItem country in Countries)
		{
			// Index is 0-based and ids are 1-based, so Index 0 selects the item with id 1, USA.
			if(country.ID == Index + 1)
			{
				SetLocale(country.ID);
				SwitchScreenScript.Target = "ServerLogin";
				Application.LoadLevel("LoadingScene");
			}
		}
	}

	//Method to return locale id. Returns -1 if no locale is set.
	public static int GetLocale() {
		return PlayerPrefs.GetInt(TANK_FUTURE_FORCE_LOCALE, -1);
	}

	//Method to set the locale.
	public static void SetLocale(int locale) {
		PlayerPrefs.SetInt(TANK_FUTURE_FORCE_LOCALE, locale);
	}
}
