/*
 * Provides a lazily found, scene-surviving effects object that spawns barrel explosions and
 * removes each one two seconds later.
 */
using UnityEngine;

public class EffectsManager : MonoBehaviour
{
    public static EffectsManager INSTANCE = null;
    public GameObject BarrelExplosion;

    /// <summary>
    /// The first call finds the instance in the scene and caches it. Later calls return the cache,
    /// and the result is null if no EffectsManager exists.
    /// </summary>
    static public EffectsManager GetInstance()
    {
        if (INSTANCE == null)
        {
            INSTANCE = FindObjectOfType<EffectsManager>();
        }

        return INSTANCE;
    }
    
    void Start()
    {
        DontDestroyOnLoad(gameObject);  
    }

    void Update()
    {
    }
	
	public void AnimateBarrelExplosion(Vector3 pos)
	{
        GameObject BE = (GameObject)Instantiate(BarrelExplosion,pos, Quaternion.identity);
        // Each explosion copy removes itself after two seconds, so repeated calls do not pile up
        // objects.
        Destroy(BE, 2f);
	}

    void DelayedDestroy(GameObject go)
    {
        Destroy(go);
    }
}
