/*
 * Shows the pause, win and lose pop-ups in a level. Each of them first calls PauseSystem, which
 * disables spawning and sets Data.speed to zero so items stop moving; Escape pauses only while
 * neither the win nor the lose pop-up is showing.
 */
using UnityEngine;

public class PopUpManagement : MonoBehaviour
{
    public GameObject popUpPause;
    public GameObject popUpWin;
    public GameObject popUpLose;

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape) && !popUpWin.activeSelf && !popUpLose.activeSelf) {
            PauseSystem();
            popUpPause.SetActive(true);
        }
        if(Input.GetKeyDown(KeyCode.A)) WinSystem();
    }
    /* 
    * Toggles
    */
    public static void PauseSystem(){
         // Needs an active Spawning object in the scene.
         FindObjectOfType<Spawning> ().enabled = false;
         Data.speed = 0;
    }

    public void WinSystem(){
        PauseSystem();
        popUpWin.SetActive(true);
        popUpWin.GetComponentInChildren<Animator> ().SetBool ("PopIn", true);
        // Marks the level done, so that the next one unlocks, and saves it.
        CurrentDataGame.levelDone[Data.gameLevel - 1] = true;
        GameManagement.Save();
    }

    public void LoseSystem(){
        PauseSystem();
        popUpLose.SetActive(true);
    }
}
