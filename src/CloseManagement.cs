/*
 * Handles the exit dialog's buttons. A close button fades in the splash panel, hides the sound,
 * credit and exit objects, and quits the application two seconds later. A cancel button closes the
 * dialog, makes the sound and credit buttons clickable again and shows the level select.
 */
using UnityEngine;

public class CloseManagement : MonoBehaviour
{
    public bool close, cancel;
    public GameObject splashingPanel;
    public GameObject exitPanel;
    public GameObject levelSelect;
    public GameObject soundIcon, panelCredit;

    private Animator anima;

    void Start()
    {
        if (close){
            anima = splashingPanel.GetComponent<Animator>();
        }
    }

    public void Clicked() {
        if (close) {
           splashingPanel.SetActive(true);
           soundIcon.SetActive(false);
           panelCredit.SetActive(false);
           exitPanel.SetActive(false);
           anima.SetBool("FadeIn", true);
           Invoke("DelayOnExit", 2);  
        }

        if (cancel) {
            exitPanel.SetActive(false);
            soundIcon.GetComponent<UnityEngine.UI.Button>().interactable = true;
            panelCredit.GetComponent<UnityEngine.UI.Button>().interactable = true;
            levelSelect.SetActive(true);
        }
    }

    private void DelayOnExit() {
           Application.Quit ();
        }
}
