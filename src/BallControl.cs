/*
 * Pushes the ball while a key is held and resets it on another key. The static fields let other
 * scripts call Reset, but only after Start has stored them.
 */
using UnityEngine;

public class BallControl : MonoBehaviour
{
    public KeyCode pushBall;
    public KeyCode reset;
    private static Rigidbody2D ball;
    private static Transform transform;

    // Start is called before the first frame update
    void Start()
    {
        ball = GetComponent<Rigidbody2D>();
        transform = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // The push is added every frame the key is held, and only while the ball is left of x
        // 3.48.
        if (Input.GetKey(pushBall) && transform.position.x < 3.48f) {
            ball.AddForce(new Vector2(8,12));
        }
        else if (Input.GetKey(reset)) {
            Reset();
        }
        else {
            ball.AddForce(new Vector2(0,0));
        }
    }

    /// <summary>
    /// Velocity is zeroed before the move so the ball does not carry its old motion from the start
    /// point.
    /// </summary>
    public static void Reset()
    {
        ball.velocity = new Vector2(0,0);
        ball.AddForce(new Vector2(0,0));
        transform.position = new Vector2(-7.35f, -3.98f);
    }
}
