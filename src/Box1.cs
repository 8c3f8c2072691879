using UnityEngine;

public class Box1 : MonoBehaviour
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
        // The done flag scores once per contact; it clears only after the box stops touching, so a
        // resting ball is not counted each frame.
        if (box.IsTouchingLayers() == true && !done) {
            GameMaster.Score("1");
            // Resetting the ball right away ends the contact, which lets done clear next frame.
            BallControl.Reset();
            done = true;
        }
        else if (box.IsTouchingLayers() != true) {
            done = false;
        }
    }
}
