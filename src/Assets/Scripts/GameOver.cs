using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : DollScript
{
    private Text yourScore;
    // Start is called before the first frame update
    void Start()
    {
        yourScore = GameObject.Find("GetScore").GetComponent<Text>();
        // GetInt returns 0 when no score was saved under "yourScore".
        yourScore.text = "Your score: " + PlayerPrefs.GetInt("yourScore").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void PlayAgain()    // this function is restart scene "GamePLay"
    {
        SceneManager.LoadScene("GamePlay");
    }
    public void QuitGame()     // this function is to quit game
    {
        Debug.Log("Quit!");
        // Application.Quit does nothing in the editor, hence the log line.
        Application.Quit();
    }
}
