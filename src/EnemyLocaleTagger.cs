using UnityEngine;

public class EnemyLocaleTagger : MonoBehaviour {
	private GameObject MainCamera; //The Main Camera in the scene
	
	// Use this for initialization
	void Start () {
		MainCamera = FindObjectOfType<CameraEffects>().myCamera;
		int LocaleId = LocaleSelectionManager.GetLocale();
		ActivateEnemyFor(LocaleId);
	}
	
	// Update is called once per frame
	void Update () {
		if(MainCamera) 
			transform.FindChild("1").LookAt(MainCamera.transform.position); //Lock the UI object to the Camera
	}

	private void ActivateEnemyFor(int Id) {
		LocaleSelectionManager.Country c = LocaleSelectionManager.GetCountry(Id);
		// An unset locale (-1) or an unknown id resolves to USA through GetCountry, so this lookup
		// always finds a key.
		LocaleSelectionManager.Country[] enemies = LocaleSelectionManager.EnemyMapping[c];
		// The integer Random.Range excludes its upper bound, so the index stays inside the array.
		LocaleSelectionManager.Country e = enemies[Random.Range(0, enemies.Length)];
		
		LocalityItem[] item = GetComponentsInChildren<LocalityItem>();
		for (int i = 0; i < item.Length; i++)
		{
			// Only the marker for the chosen rival stays visible; if no child matches, all are
			// hidden.
			if(item[i]._Country == e)
			{
				item[i].gameObject.SetActive(true);
			}else{
				item[i].gameObject.SetActive(false);
			}
		}
	}
}
