/*
 * Each frame sets the level buttons' sprites and clickability from the completion flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsUnlock : MonoBehaviour
{
    public Sprite levelLock;
    public Sprite[] levelUnlock;
    public Button[] tombol = new Button[4];
    void Start()
    {
        tombol = GetComponentsInChildren<Button>();
    }

    void Update()
    {
        // The first button is never changed; the flag at index 0 unlocks the second button with
        // sprite levelUnlock[1], index 1 the third, and so on.
        for (int i=0; i < tombol.Length-1; i++)
        {
            if (CurrentDataGame.levelDone[i]) {
                tombol[i+1].gameObject.GetComponent<Image>().sprite = levelUnlock[i+1];
                tombol[i+1].interactable = true;
            } else {
                tombol[i+1].gameObject.GetComponent<Image>().sprite = levelLock;
                tombol[i+1].interactable = false;
            }   
        }
    }
}
