/*
 * Routes Escape in the main menu: with the main panel open it goes back to level select, with
 * neither the main nor the credit panel open it opens the exit dialog, and otherwise it closes the
 * credits.
 */
using UnityEngine;

public class PopUpMainMenu : MonoBehaviour
{
    public GameObject mainPanel;
    public GameObject exitPanel;
    public GameObject creditPanel;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && mainPanel.activeSelf){
            FindObjectOfType<ButtonEvent>().Back();
        }else if (Input.GetKeyUp(KeyCode.Escape) && !mainPanel.activeSelf && !creditPanel.activeSelf){
            FindObjectOfType<ButtonEvent>().OpenExitPanel();
            exitPanel.SetActive(true);
        }else if (Input.GetKeyUp(KeyCode.Escape) && creditPanel.activeSelf){
            creditPanel.SetActive(false);
        }
    }
}
