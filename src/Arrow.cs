/*
 * A clickable tile that turns in 90-degree steps: Start and each click run checkRotate, which
 * skips any angle whose direction flag is false and applies the angle as the z rotation, and
 * getRotate hands that angle to moving items as their new heading.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    [SerializeField]
    private AudioClip buttonSound;

    [SerializeField]
    private float delayTime;

    private AudioSource playAudio;

    protected int rotate = 0;
    
    // Check Direction
    public bool bottom = true, right = true, top = true, left = true;
    
    // Start is called before the first frame update
    void Start()
    {
        checkRotate();
        playAudio = gameObject.AddComponent<AudioSource>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // Button on clicked
    void OnMouseDown() {
        if (CurrentDataGame.soundActive) {
            playAudio.clip = buttonSound;
            playAudio.Play();
        }
        rotate += 90;
        checkRotate();
    }

    // Public Rotation
    public int getRotate(){
        return rotate;
    }

    void checkRotate() {
        // Blocked angles are skipped in sequence, e.g. rotate 0 with bottom and right false goes 0
        // to 90 to 180 in one pass; 360 wraps to 0.
        for (int i=0; i<4; i++) {
            if (bottom == false && rotate == 0) rotate+=90;
            if (right == false && rotate == 90) rotate+=90;
            if (top == false && rotate == 180) rotate+=90;
            if (left == false && rotate == 270) rotate+=90;
            if (rotate == 360) rotate = 0;
        }

        transform.eulerAngles = new Vector3 (0, 0, rotate);

    }

}
