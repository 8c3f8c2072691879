using UnityEngine;

public class Player1 : MonoBehaviour
{
    /// <summary>
    /// Static so GameMaster can switch the sprite; set in Start, so Display or Hide before that
    /// fails.
    /// </summary>
    public static SpriteRenderer winScreen;

    // Start is called before the first frame update
    void Start()
    {
        winScreen = GetComponent<SpriteRenderer>();
        winScreen.sortingLayerID = SortingLayer.NameToID("Background");
    }

    // Update is called once per frame
    void Update()
    {
        winScreen = GetComponent<SpriteRenderer>();
    }

    public static void Display() {
        // Showing and hiding work by moving the sprite between the "Ending" and "Background"
        // sorting layers, not by enabling it.
        winScreen.sortingLayerID = SortingLayer.NameToID("Ending");
    }

    public static void Hide() {
        winScreen.sortingLayerID = SortingLayer.NameToID("Background");
    }
}
