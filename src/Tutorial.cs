/*
 * Restores normal time scale and removes the tutorial object when the game starts.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    void Start()
    {
        
    }
    public void StartGame()
    {
        Time.timeScale = 1;
        Destroy(this.gameObject);
    }

    void Update()
    {
        
    }
}
