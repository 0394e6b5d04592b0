/*
 * When a level starts, plays the splash panel's fade-out and keeps the spawn area inactive for two
 * seconds, then swaps the two.
 */
using UnityEngine;

public class LevelManagement : MonoBehaviour
{   

    public GameObject splashScreen;
    public GameObject spawnArea;

    void Start()
    {
        spawnArea.SetActive(false);
        splashScreen.SetActive(true);
        splashScreen.GetComponent<Animator>().SetBool("FadeOut",true);
        Invoke("DelayLevels",2);
    }

    void DelayLevels(){
        splashScreen.SetActive(false);
        spawnArea.SetActive(true);  
    }
}
