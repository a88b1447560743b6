/*
 * Debug panel actions that grant 100 XP, 1000 gold or 10000 cash. After gold or cash it refreshes
 * the main menu's display.
 */
using UnityEngine;

public class TestPanel : MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    void AddXP()
    {
        ServerPreference.AddXP(100);
    }
    
    void AddGold()
    {
        ServerPreference.AddGold(1000);
        // The call needs a MainMenu in the scene. FindObjectOfType returns null otherwise, and the
        // call throws.
        FindObjectOfType<MainMenu>().reloadCash();
    }
    
    void AddSilver()
    {
        ServerPreference.AddCash(10000);
        FindObjectOfType<MainMenu>().reloadCash();
    }
}
