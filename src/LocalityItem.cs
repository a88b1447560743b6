using UnityEngine;

public class LocalityItem : MonoBehaviour {
	public LocaleSelectionManager.Country _Country;
	private int Id;
	public int ID {get {return Id;}}
	// Use this for initialization
	void Start () {
		// Id stays 0 until Start has run.
		Id = LocaleSelectionManager.CountryOrder[_Country];
	}
	
	// Update is called once per frame
	void Update () {
	}
}
