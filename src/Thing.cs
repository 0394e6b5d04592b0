using UnityEngine;
using System;

public class Thing : MonoBehaviour
{
    // Vars
    Vector2 pos;
    Arrow arrow;
    public int status = 0;
    private int rotation = 0;
    bool triggered = false;

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void FixedUpdate()
    {

        // Thing Movement
        switch (status)
        {
            case 0:
                // status is the heading in degrees: 0 down, 90 right, 180 up, 270 left. Any other
                // value leaves the item still.
                transform.Translate(Vector2.down * Time.deltaTime * Data.speed);
                break;
            case 90:
                transform.Translate(Vector2.right * Time.deltaTime * Data.speed);
                break;
            case 180:
                transform.Translate(Vector2.up * Time.deltaTime * Data.speed);
                break;
            case 270:
                transform.Translate(Vector2.left * Time.deltaTime * Data.speed);
                break;
        }

        // Check current Position from Arrow
        if (arrow != null && triggered)
            rotation = arrow.getRotate();

        // if Child Collide with Arrow, child will be changing direction
        if (Math.Round(Vector2.Distance(transform.position, pos), 5) <= 0.1 && triggered)
        {
            status = rotation;
            triggered = false;
        }
    }

    // Check collide status
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any trigger counts as an arrow stop. With no Arrow on it, the last stored rotation is
        // reused.
        arrow = collision.gameObject.GetComponent<Arrow>();
        pos = collision.gameObject.transform.position;
        triggered = true;
    }
}
