/*
 * Every frame, sizes and places four edge colliders from the camera's screen-to-world mapping, so
 * the walls follow the current resolution.
 */
using UnityEngine;

public class BorderBox : MonoBehaviour
{
    public Camera cam = new Camera();
    public BoxCollider2D topWall = new BoxCollider2D();
    public BoxCollider2D bottomWall = new BoxCollider2D();
    public BoxCollider2D leftWall = new BoxCollider2D();
    public BoxCollider2D rightWall = new BoxCollider2D();

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The horizontal walls get their length from the world x of a point two screen widths
        // across. For a camera centred on the origin, this reaches past the visible width.
        topWall.size = new Vector2(cam.ScreenToWorldPoint(new Vector2(Screen.width*2, 0)).x, 1);
        topWall.transform.position = new Vector2(0,cam.ScreenToWorldPoint(new Vector2(Screen.height, 0)).y*-1);
        bottomWall.size = new Vector2(cam.ScreenToWorldPoint(new Vector2(Screen.width*2, 0)).x, 1);
        // The world y of screen row 0 is the bottom edge. The top wall uses its negation, which is
        // the top edge only if the camera is centred vertically on zero.
        bottomWall.transform.position = new Vector2(0,cam.ScreenToWorldPoint(new Vector2(Screen.height, 0)).y);
        leftWall.size = new Vector2(1, cam.ScreenToWorldPoint(new Vector2(0, Screen.height*2)).y);
        leftWall.transform.position = new Vector2(cam.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x*-1, 0);
        rightWall.size = new Vector2(1, cam.ScreenToWorldPoint(new Vector2(0, Screen.height*2)).y);
        rightWall.transform.position = new Vector2(cam.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x, 0);
    }
}
