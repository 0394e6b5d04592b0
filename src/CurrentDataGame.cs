/*
 * Static sound setting and one completion flag per level, index i for level i + 1, kept across
 * scenes.
 */
using UnityEngine;

public static class CurrentDataGame
{
    public static bool soundActive;
    public static bool[] levelDone = {false, false, false, false}; // Save Level Status
}
