using UnityEngine;

public static class Data
{
    /// <summary>
    /// PauseSystem sets this to 0 to freeze movement.
    /// </summary>
    public static float speed = 2.5f; // Thing Speed
    public static int health = 3; // Heath point

    // Item Spawning and Spped Item
    public static int gameSpeed = 1; // Speed Item Changing
    public static int gameLevel = 1; // Spawning Item

    /// <summary>
    /// Remaining items per level; reaching 0 wins the level. Pop-up buttons restore these values.
    /// </summary>
    public static int level1 = 60;
    public static int level2 = 80;
    public static int level3 = 100;
    public static int level4 = 120;
}
