using UnityEngine;
using UnityEngine.UI;

public class Score : DollScript
{
    // Start is called before the first frame update
    private Text text;
    private int scoreDisplay;
    void Start()
    {
        // The Text must be on this same GameObject.
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
