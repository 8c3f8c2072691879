using UnityEngine;

public class Box3 : MonoBehaviour
{
    private BoxCollider2D box;
    private bool done;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        box = GetComponent<BoxCollider2D>();
        // Scores once per contact; done clears only when the box is no longer touching anything.
        if (box.IsTouchingLayers() == true && !done) {
            GameMaster.Score("3");
            BallControl.Reset();
            done = true;
        }
        else if (box.IsTouchingLayers() != true) {
            done = false;
        }
    }
}
