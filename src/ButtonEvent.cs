/*
 * Drives main-menu buttons, each acting as a start, back or level-select button depending on which
 * flag is set, checked in that order. A start button hides the menu, fades in the splash panel,
 * saves progress, and after delayTime loads the scene "Level " + play and records that level in
 * Data.gameLevel. Back and OpenExitPanel are also called from the Escape handler to switch panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonEvent : MonoBehaviour
{
    [SerializeField]
    private int play;

    [SerializeField]
    private AudioClip buttonSound;

    public bool startButton, backButton, levelSelectButton;

    private Animator anima;

    public GameObject splashingPanel;
    public GameObject panelMain;
    public GameObject levelSelect;
    public Button panelCredit;
    public Button soundIcon;

    protected bool delay;

    [SerializeField]
    private float delayTime;

    private AudioSource playAudio;

    void Start()
    {
        if (startButton){
            anima = splashingPanel.GetComponent<Animator>();
        }
        playAudio = gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
    }

    public void ClickedButton(){
        if (CurrentDataGame.soundActive) {
            playAudio.clip = buttonSound;
            playAudio.Play();
        }
        if (startButton){
            panelMain.SetActive(false);
            soundIcon.gameObject.SetActive(false);
            panelCredit.gameObject.SetActive(false);
            splashingPanel.SetActive(true);
            anima.SetBool("FadeIn", true);
            GameManagement.Save();
            Invoke ("OnDelayChanging", delayTime);
        }else if(backButton){
            Back();
        }else if (levelSelectButton){
            panelMain.SetActive(true);
            levelSelect.SetActive(false);
            panelCredit.interactable = false;
            soundIcon.interactable = false;
        }
    }

    void OnDelayChanging () {
            // For play = 2 the scene "Level 2" is loaded, and Data.gameLevel 2 makes Check count
            // down Data.level2 as items are delivered.
            SceneManager.LoadScene("Level " + play);
            Data.gameLevel = play;
        }

    public void Back() {
            panelMain.SetActive(false);
            levelSelect.SetActive(true);
            soundIcon.interactable = true;
            panelCredit.interactable = true;
    }

    public void OpenExitPanel() {
            levelSelect.SetActive(false);
            soundIcon.interactable = false;
            panelCredit.interactable = false;
    }
}
