/*
 * Loads the scene named in namaSplash ten seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangingScene : MonoBehaviour
{
    public string namaSplash;

    void Start()
    {
        Invoke ("Delay", 10);   
    }

    void Delay()
    {
        SceneManager.LoadScene(namaSplash);
    }

}
