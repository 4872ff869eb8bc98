/*
 * Button handlers that load the Lv2Intro or AboutUs scene, or log and quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartMenu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene("Lv2Intro");
    }
    public void AboutTheGame()
    {
        SceneManager.LoadScene("AboutUs");
    }
    public void QuitGame()
    {
        Debug.Log("Quit");
        Application.Quit();
    }

}
