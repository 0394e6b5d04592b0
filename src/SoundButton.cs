/*
 * Menu toggle for sound. On start it plays machine1 on loop in both cases, muted when the saved
 * setting is off, and sets the icon to match. Each click flips the setting, swaps the icon and
 * mute state, writes CurrentDataGame.soundActive and saves it at once through GameManagement.Save.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{
    public Sprite soundOn;
    public Sprite soundMute;
    [SerializeField]
    private AudioClip machine1;
    public Image soundIcon;

    private AudioSource playAudio;

    private bool isActive;

    private void Start()
    {
        isActive = CurrentDataGame.soundActive;

        playAudio = gameObject.AddComponent<AudioSource>();
        if (isActive) {
            soundIcon.sprite = soundOn;
            playAudio.mute = false;
            playAudio.clip = machine1;
            playAudio.Play();
            playAudio.loop = true;
        }else {
            soundIcon.sprite = soundMute;
            playAudio.clip = machine1;
            // Playing while muted keeps the loop running, so unmuting later lets the sound be
            // heard without restarting playback.
            playAudio.Play();
            playAudio.loop = true;
            playAudio.mute = true;
        }
    }

    public void OnClicked()
    {
        isActive = !isActive;
        if (isActive)
        {
            soundIcon.sprite = soundOn;
            playAudio.mute = false;
            CurrentDataGame.soundActive = isActive;
            GameManagement.Save();
        }
        else
        {
            soundIcon.sprite = soundMute;
            playAudio.mute = true;
            CurrentDataGame.soundActive = isActive;
            GameManagement.Save();
        }

    }
}
