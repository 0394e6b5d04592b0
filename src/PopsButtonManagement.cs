/*
 * Handles the pause, win and lose pop-up buttons; one flag chooses retry, home, resume or next
 * level, checked in that order. Each branch restores Data.speed from GameManagement.speed and
 * re-enables spawning. All but resume fade in a cover, hide the pop-up and, three seconds later,
 * load a scene and reset the static game values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopsButtonManagement : MonoBehaviour
{
    public int levelInfo;
    [SerializeField]
    private AudioClip buttonSound;
    public GameObject fadeIn, parent;
    public bool retryLevel, home, resume, nextLevel;

    private AudioSource playAudio;

    public void Start() {
        playAudio = gameObject.AddComponent<AudioSource>();
    }

    public void OnClick() {
        if (CurrentDataGame.soundActive) {
            playAudio.clip = buttonSound;
            playAudio.Play();
        }
        if (retryLevel) {
            fadeIn.SetActive(true);
            fadeIn.GetComponent<Animator>().SetBool("FadeIn", true);
            Data.speed = GameManagement.speed;
            FindObjectOfType<Spawning>().enabled = true;
            Invoke("OnDelayRetry", 3);
            parent.SetActive(false);
        } else if (home) {
            fadeIn.SetActive(true);
            fadeIn.GetComponent<Animator>().SetBool("FadeIn", true);
            Data.speed = GameManagement.speed;
            FindObjectOfType<Spawning>().enabled = true;
            Invoke("OnDelayHome", 3);
            parent.SetActive(false);
            GameManagement.changing = true;
        } else if (resume) {
            Data.speed = GameManagement.speed;
            FindObjectOfType<Spawning> ().enabled = true;
            parent.SetActive(false);
        } else if (nextLevel) {
            fadeIn.SetActive(true);
            fadeIn.GetComponent<Animator>().SetBool("FadeIn", true);
            Data.speed = GameManagement.speed;
            FindObjectOfType<Spawning>().enabled = true;
            Invoke("OnDelayNextLevel", 3);
            parent.SetActive(false);
        }
        
    }

    /// <summary>
    /// For levelInfo 3 this reloads the scene "Level 3".
    /// </summary>
    void OnDelayRetry() {
        // Resets the speed, level counters and health, since static values survive scene loads.
        SceneManager.LoadScene("Level " + levelInfo);
        Data.speed = 2.5f;
        Data.gameSpeed = 1;
        Data.level1 = 60;
        Data.level2 = 80;
        Data.level3 = 100;
        Data.level4 = 120;
        Data.health = 3;
    }

    void OnDelayHome() {
        SceneManager.LoadScene("Main Menu");
        // Speed 2.5, gameSpeed 1, the item counters and health 3 match the initial values in Data,
        // so the next visit starts as on first launch.
        Data.speed = 2.5f;
        Data.gameSpeed = 1;
        Data.level1 = 60;
        Data.level2 = 80;
        Data.level3 = 100;
        Data.level4 = 120;
        Data.health = 3;
    }

    void OnDelayNextLevel() {
        // Returns to the main menu, where LevelsUnlock shows the level that WinSystem just marked
        // done; the resets match OnDelayRetry.
        SceneManager.LoadScene("Main Menu");
        Data.speed = 2.5f;
        Data.gameSpeed = 1;
        Data.level1 = 60;
        Data.level2 = 80;
        Data.level3 = 100;
        Data.level4 = 120;
        Data.health = 3;
    }
}
