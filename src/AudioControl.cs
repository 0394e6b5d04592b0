/*
 * Plays a looping machine sound whose clip follows Data.gameSpeed. Start begins with machine1, but
 * only when sound is on. Other code sets the static isChanged flag, and the next Update switches
 * to the clip for speed 1 to 4.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    [SerializeField]
    private AudioClip machine1;
    [SerializeField]
    private AudioClip machine2;
    [SerializeField]
    private AudioClip machine3;
    [SerializeField]
    private AudioClip machine4;

    /// <summary>
    /// Static, so any script can request a clip change; it stays set until an Update runs with
    /// sound active.
    /// </summary>
    public static bool isChanged = false;

    private AudioSource playAudio;

    private void Start() {
        if (CurrentDataGame.soundActive) {
            playAudio = gameObject.AddComponent<AudioSource>();
            
            playAudio.clip = machine1;    
            playAudio.Play();
            playAudio.loop = true;
        }
    }

    private void Update() {
         if (isChanged && CurrentDataGame.soundActive){
            playAudio.Stop();
            // A gameSpeed outside 1 to 4 keeps the previous clip, which is simply restarted.
            switch(Data.gameSpeed){
                case 1:
                    playAudio.clip = machine1;    
                    break;
                case 2:
                    playAudio.clip = machine2;   
                    break;
                case 3:
                    playAudio.clip = machine3;   
                    break;
                case 4:
                    playAudio.clip = machine4;   
                    break;
            }
            playAudio.Play();
            playAudio.loop = true;
            isChanged = false;
         }
    }
}
