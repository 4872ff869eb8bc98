using UnityEngine;

public class MoveController : MonoBehaviour
{
    // Start is called before the first frame update
    private float speed = 5f;       // speed of my little doll
    private Rigidbody2D rg;
    private Transform dollMover;   // reference the Transform
    private Animator dollAnimation;
    /// <summary>
    /// Start always replaces -1 with 1 or 2.
    /// </summary>
    private int typeMove = -1;    // -1: idle,  1: move left,,  2: move right
    private float timer;
    void Start()
    {
        rg = gameObject.GetComponent<Rigidbody2D>();
        dollMover = gameObject.GetComponent<Transform>();
        dollAnimation = gameObject.GetComponent<Animator>();
        // This must run after the Animator is fetched, since CreateRandomAction uses it.
        typeMove = CreateRandomAction();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;  // increase timer 

        if (typeMove == 1)                                                  // typeMove = 1,,, the dolls move to left
        {
            // Translate uses local space by default and moves one unit per second here, not by
            // speed.
            dollMover.Translate(Vector3.left * Time.deltaTime);
        }
        else if (typeMove == 2)                                             // typeMove = 2,,, the dolls move to right
        {
            dollMover.Translate(Vector3.right * Time.deltaTime);
        }
       
    }

    // this function will be return random typeMove,   with the goal moving the dolls random
    private int CreateRandomAction()
    {
        // The integer Range excludes 3, so this gives 1 or 2.
        int typeMove = Random.Range(1, 3);     // typeMove => {1,2}
        // The Animator needs an integer parameter "TypeMove" using the same 1 and 2 codes.
        dollAnimation.SetInteger("TypeMove", typeMove);  // change  characteristic of the dolls when they act.
        return typeMove;
    }

    private int CheckKeyPress()
    {
        int key = -1;
        // Returns -1 while up or down is held or no side key is held; left wins over right.
        if (!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow))         // If no up or down key is pressed
        {
            if (Input.GetKey(KeyCode.LeftArrow))                                         // if Key input Left, move to left
            {
                key = 1;
            }
            else if (Input.GetKey(KeyCode.RightArrow))                                   // if Key input Right, move to right
            {
                key = 2;
            }
        }
        return key;                                                                      // return result
    }
}
