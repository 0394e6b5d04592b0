/*
 * When a scene starts, disables any Spawning component and loads the saved settings through
 * GameManagement.Load; in scenes without the play and sound objects it turns spawning back on two
 * seconds later.
 */
using UnityEngine;

public class LoadData : MonoBehaviour
{
    public GameObject splashingPanel;
    public GameObject playButton, sound;
    void Start()
    {
        // Disabled Spawning
        if (FindObjectOfType<Spawning> ()) {
            FindObjectOfType<Spawning> ().enabled = false;
        }
        if (playButton || sound){
        playButton.SetActive(false); 
        sound.SetActive(false);      
        playButton.SetActive(true);
        sound.SetActive(true);
        }else {
            Invoke("Delay",2);
        }

        GameManagement.Load();
    }

    void Delay(){
        // Enable Spawning
            if (FindObjectOfType<Spawning> ()) {
                FindObjectOfType<Spawning> ().enabled = true;
            }
    }
}
