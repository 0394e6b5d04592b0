using UnityEngine;
using System;

public class Turning : MonoBehaviour
{
    // Vars
    Vector2 pos;
    GameObject thing;
    public Directions SelectDirection;
    bool triggered = false;
    int thingStatus = 0;

    public enum Directions
    {
        Bottom, Right, Top, Left
    }

    // Use this for initialization
    void Start()
    {
        // Called once at Start, so changing SelectDirection later needs another call.
        checkDirection();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Check Parents Position
        if (thing != null && triggered)
            pos = thing.transform.position;

        // if Parent Collide with endPoint...
        if (Math.Round(Vector2.Distance(transform.position, pos), 5) <= 0.1 && triggered)
        {
            // Set Parent move follow endPoint direction
            thing.GetComponent<Thing>().status = thingStatus;
            triggered = false;
        }
    }

    // Check Collide Status
    void OnTriggerEnter2D(Collider2D collision)
    {
        thing = collision.gameObject;
        triggered = true;
    }

    // Check Direction the endPoint
    public void checkDirection()
    {
        switch (SelectDirection)
        {
            case Directions.Bottom:
                thingStatus = 0;
                break;

            case Directions.Right:
                thingStatus = 90;
                break;

            case Directions.Top:
                thingStatus = 180;
                break;

            case Directions.Left:
                thingStatus = 270;
                break;
        }
    }
}
