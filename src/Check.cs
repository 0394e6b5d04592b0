using System;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Check : MonoBehaviour
{
    Vector2 pos;
    GameObject thing;
    bool triggered = false, isCorrect = true;

    [SerializeField]
    private GameObject boxType;
    private Animator boxAnim;

    [SerializeField]
    private AudioClip trashSound;

    [SerializeField]
    private AudioClip endPointSound;

    private AudioSource playTrash;
    private AudioSource playEndPoint;

    [SerializeField]
    private PopUpManagement ppm;

    void Start()
    {
        playTrash = gameObject.AddComponent<AudioSource>();
        playTrash.clip = trashSound;

        playEndPoint = gameObject.AddComponent<AudioSource>();
        playEndPoint.clip = endPointSound;

    }

    /// <summary>
    /// Works in FixedUpdate so the distance check runs at the same rate Thing moves.
    /// </summary>
    void FixedUpdate()
    {
        // Check Parent Position
        if (thing != null && triggered)
            pos = thing.transform.position;

        // Check if Parent and end point is collide, Destroy Parent.
        if (Math.Round(Vector2.Distance(transform.position, pos), 5) <= 0.1 && triggered)
        {
            // isCorrect was set on entry: a matching tag means a correct delivery, anything else
            // costs a life.
            if (isCorrect){
            Destroy(thing);
            // Check if pointEnd has Box
            if (boxType != null) {
                boxAnim = boxType.GetComponent<Animator> ();
                if (CurrentDataGame.soundActive) {
                    playEndPoint.Play();
                }
                // The three triggers are set in one frame; the Animator decides which transitions
                // actually fire.
                boxAnim.SetTrigger ("CloseBox");
                boxAnim.SetTrigger ("Sold");
                boxAnim.SetTrigger ("Idle");
            }

            // Cehck if Parent Collide with PointEnd is Tagged Trash
            if (gameObject.tag.Equals ("Trash")) {
                Animator trashAnim = gameObject.GetComponent<Animator> ();
                if (CurrentDataGame.soundActive) {
                    playTrash.Play ();
                }
                trashAnim.SetTrigger ("Destroying");
                trashAnim.SetTrigger ("Idle");
            }

            // Decrease remaining items of the level
            decrease ();
            } else {
                Destroy (thing); // Destroy Parent
                Data.health--; // decrease heath point

                // Stop Game when heath is 0
                if(Data.health == 0){
                    ppm.LoseSystem();
                }
            }
            // Reset so the next item starts as correct until OnTriggerEnter2D says otherwise.
            isCorrect = true; // Reset Status
            triggered = false; // Reset Status 
        }
    }

    // Check Collide status
    void OnTriggerEnter2D(Collider2D collision) {
        thing = collision.gameObject;
        // An item is correct only when its tag equals this end point's tag, such as "Trash" for
        // the trash point.
        if (!collision.tag.Equals(gameObject.tag))isCorrect = false;else isCorrect = true;
        // Anything not tagged "Untagged" starts a delivery check.
        if(!collision.tag.Equals("Untagged"))triggered = true;
    }

    private void decrease(){
        // Only levels 1 to 4 count down; any other gameLevel never wins by quota.
        switch (Data.gameLevel)
        {
            case 1:
                Data.level1--;
                if(Data.level1 == 0){
                ppm.WinSystem();
                }
                break;

            case 2:
                Data.level2--;
                if(Data.level2 == 0){
                    ppm.WinSystem();
                }
                break;

            case 3:
                Data.level3--;
                if(Data.level3 == 0){
                    ppm.WinSystem();
                }
                break;
            
            case 4:
                Data.level4--;
                if(Data.level4 == 0){
                    ppm.WinSystem();
                }
                break;
        }
    }
}
