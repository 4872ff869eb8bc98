/*
 * Runs the main round: the doll walks left or right while a countdown runs, and the player must
 * press an arrow key before it ends. Each frame Update refreshes the Level, Timer and Score texts,
 * checks the level, reads input, then moves the doll. A correct key adds a point, restarts the
 * countdown and picks a new direction through ChooseMoveDirection. A wrong key or a timeout saves
 * the score under the PlayerPrefs key yourScore and loads the GameOver scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DollScript : MonoBehaviour
{

    public float moveSpeed = 1f;                                     // creating a speed of the doll
    protected float answerTime = 5;                                  // calculate how many second the doll will move to time answering
    private Vector3[] moveDirections = new Vector3[] { Vector3.left, Vector3.right };
    private Text levelText;
    private Text scoreText;
    private Text timeText;
    private int level = 1;



    private Rigidbody2D rb;
    private Animator anim;
    private Transform thisTransform;
    private int direction;

    private float answerTimeCountDown;
    private bool answered = false;
    private int chosedDirection;
    private bool answerCorrect;
    public int scored;
    private int answerPlayer;
    // Start is called before the first frame update
    void Start()
    {
        levelText = GameObject.Find("Level").GetComponent<Text>();
        timeText = GameObject.Find("Timer").GetComponent<Text>();
        scoreText = GameObject.Find("Score").GetComponent<Text>();
        answerTimeCountDown = answerTime;

        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        thisTransform = transform;

        ChooseMoveDirection();

        timeText.text = answerTime.ToString();
        scoreText.text = scored.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        timeText.text = "Time left: " + answerTimeCountDown.ToString("0.0");
        scoreText.text = "Score: " + scored.ToString();
        levelText.text = "Level: " + level.ToString();

        CheckLevel();
        CheckPlayerAnswer();

        thisTransform.position += moveDirections[chosedDirection] * Time.deltaTime * moveSpeed;

        // With answerTime 5 and no answer, the count drops below zero after about five seconds,
        // and the next frame ends the game.
        if (answerTimeCountDown < 0) {
            PlayerPrefs.SetInt("yourScore", scored);
            SceneManager.LoadScene("GameOver");
        }
        else if (answerTimeCountDown > 0)
        {
            answerTimeCountDown -= Time.deltaTime;
        }
        
    }
    private void ChooseMoveDirection()
    {
        chosedDirection = Random.Range(0, moveDirections.Length);

        
        // Index 0 is Vector3.left and gets direction 1; index 1 is Vector3.right and gets
        // direction 2, and the animator shows the matching TypeMove.
        if (chosedDirection == 0)
        {
            anim.SetInteger("TypeMove", 1);
            direction = 1;
        }
        else
        {
            anim.SetInteger("TypeMove", 2);
            direction = 2;
        }
    }
    private void CheckPlayerAnswer()
    { 

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            answered = true;
            answerPlayer = 2;
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            answered = true;
            answerPlayer = 1;
        }
        // Right arrow gives 1 and left gives 2, so the key that matches is the one opposite the
        // doll's movement: a doll walking left is answered with right.
        if (answerPlayer == direction) {
            answerCorrect = true;
        }
        else
        {
            answerCorrect = false;
        }

        if (answerCorrect && answered)
        {
            answerCorrect = false;  // reset state
            // -1 matches neither direction, so the next answer needs a fresh key press.
            answerPlayer = -1; // reset state
            answered = false;   // reset state
            answerTimeCountDown = answerTime; // reset state

            ChooseMoveDirection();
            scored++;
            
        }
        else if (!answerCorrect && answered)
        {
            PlayerPrefs.SetInt("yourScore", scored);
            SceneManager.LoadScene("GameOver");                        // end game when answer is wrong
        }
    }
    private void CheckLevel()                                          // increase level when the score is high enough
    {
        // Once the score passes 12, that is at 13 points, level becomes 3.
        if (scored > 12 && level == 1)
        {
            level = 3;
        }
        else if (scored > 12 && level == 2)
        {
            level = 3;
        }
    }
}
