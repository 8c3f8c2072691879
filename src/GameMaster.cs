/*
 * Holds the shared score and lowers it by each box's value. It draws the score, the instructions
 * and the win or loss messages on each GUI pass. The reset key restores 20 and returns the ball,
 * and after a win it also hides the win sprite.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour
{
    /// <summary>
    /// This is static so the box scripts can change it through Score. A round starts at 20 and is
    /// won only by landing exactly on 1.
    /// </summary>
    public static int score = 20;
    public GUISkin skin;
    public KeyCode key;
    public KeyCode reset;
    public KeyCode exit;
    private bool start;
    private bool gameWon;

    // Start is called before the first frame update
    void Start()
    {
        Screen.SetResolution(1100, 600, true, 59);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(exit))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Any string other than "1", "2" or "3" leaves the score unchanged.
    /// </summary>
    public static void Score(string boxNum) {
        if (boxNum.Equals("1")) {
            score -= 1;
        }
        else if (boxNum.Equals("2")) {
            score -= 2;
        }
        else if (boxNum.Equals("3")) {
            score -= 3;
        }
    }

    void OnGUI() {
        GUI.skin = skin;
        GUI.Label(new Rect(10, 10, 200, 200), "Score: " + score);
        if (start == false)
            GUI.Label(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 200, 800, 400), "Get an exact score of 1 to win. Each point received subtracts from score.\n\nHold W to throw ball.\nPress R to reset.");
        if (Input.GetKey(key))
            start = true;
        // gameWon latches the win so the win screen stays up until reset. For example, at a score
        // of 3, a box 2 hit gives 1 and wins, while a box 3 hit gives 0 and goes to the loss
        // branch.
        if (score == 1 || gameWon == true) {
            gameWon = true;
            if (Input.GetKeyDown(reset)) {
                start = false;
                BallControl.Reset();
                score = 20;
                Player1.Hide();
                gameWon = false;
            }
            else {
                Player1.Display();
                GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 200, 400, 400), "Press SPACE to Restart!");
            }
        }
        else if (score < 1) {
            if (Input.GetKeyDown(reset)) {
                start = false;
                BallControl.Reset();
                score = 20;
            } else {
                GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 200), "YOU LOSE!");
                GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 200, 400, 400), "Press SPACE to Restart!");
            }
        }

    }
}
