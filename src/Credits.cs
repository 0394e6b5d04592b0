/*
 * Shows the credits overlay when its button is clicked.
 */
using UnityEngine;

public class Credits : MonoBehaviour
{
    public GameObject splashing;

    public void OnClick() {
        splashing.SetActive(true);
    }
}
