/*
 * Each frame shows the first Data.health hearts and hides the rest, e.g. health 2 hides the third
 * of three.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    public GameObject[] health;

    void Update()
    {
        for (int i=0; i<health.Length; i++) {
            if (i < Data.health)
                health[i].SetActive (true);
            else
                health[i].SetActive (false);
        }
    }
}
