using UnityEngine;

public class DelayBeforeDisplayButton : MonoBehaviour
{
    [SerializeField]  private float delay;        /* adding delay and timer to display button */
    [SerializeField] private float timer;  

    private GameObject myConsole; // this will be the object we want to delay

    // Start is called before the first frame update
    void Start()
    {
        // Find only sees active objects, so Console must start active. It is then hidden every
        // frame until timer exceeds delay.
        myConsole = GameObject.Find("Console"); // just find it one time, on start
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime; // this is just a TIMER

        // The check is strictly greater, so when timer equals delay the object is still hidden.
        if (timer > delay) // is it time to display MyObject ?
        {
            myConsole.SetActive(true); // show the object
        }
        else
        {
            myConsole.SetActive(false); // else hide it until it is time
        }
        
    }
}
