/*
 * Spawns a randomly chosen prefab at this object's position every delayTime seconds and shows a
 * count from Data for the current gameLevel. Every 25 seconds it raises the shared speed and
 * gameSpeed until gameSpeed reaches 4.
 */
using UnityEngine;

public class Spawning : MonoBehaviour
{

    private Animator indicator;

    [SerializeField]
    private GameObject[] type;

    private TextMesh countText;

    private int random;

    [SerializeField]
    private int level = 1;

    private bool delay;

    private float totalTime;

    [SerializeField]
    private float delayTime;

    void Start()
    {
        indicator = gameObject.GetComponentInChildren<Animator>();

        countText = gameObject.GetComponentInChildren<TextMesh>();

        SpawningItem();
    }

    void Update() {
        totalTime += Time.deltaTime;
        countText.text = getCount().ToString();

        // The timer resets after each step, so increases come 25 seconds apart.
        if (totalTime >= 25 && Data.gameSpeed < 4) {
            Data.speed += 1.3f;
            Data.gameSpeed++;
            totalTime = 0;
            AudioControl.isChanged = true;
            changeIndicator();
        }
        if (Data.speed != 0) {
            GameManagement.speed = Data.speed;
        }

        // The index is re-rolled each frame, so the spawn uses whichever index was rolled last.
        random = Random.Range(0, getLength());

        // The flag allows only one pending Invoke, and SpawningItem clears it, so spawns repeat
        // every delayTime.
        if(!delay)
        {
            Invoke("SpawningItem", delayTime);
            delay = true;
        }

    }

    void SpawningItem() {
        if (Data.speed != 0) {
            Instantiate(type[random], transform.position, Quaternion.identity);
        }
        // Reset even when nothing spawned, so the cycle continues.
        delay = false;
    }

    int getLength() {
        int length = type.Length;
        // Random.Range with ints excludes the upper bound, so level 1 picks indices 0 to 5.
        if (level == 1) length = 6;
        return length;
    }

    int getCount() {
        int count = 0;
        switch (Data.gameLevel) {
        case 1: count = Data.level1; break;
        case 2: count = Data.level2; break;
        case 3: count = Data.level3; break;
        case 4: count = Data.level4; break;
        }
        // Any gameLevel outside 1 to 4 shows 0.
        return count;
    }

    void changeIndicator() {
        switch (Data.gameSpeed) {
        case 1: indicator.SetTrigger("Level1"); break;
        case 2: indicator.SetTrigger("Level2"); break;
        case 3: indicator.SetTrigger("Level3"); break;
        case 4: indicator.SetTrigger("Level4"); break;
        }
    }

}
