using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by name, so "StartMenu" must be a scene included in the build.
/// </summary>
public class AboutUsScript : MonoBehaviour
{
    public void BackToMenu()                     /* this function is to back to StartMenu */
    {
        SceneManager.LoadScene("StartMenu");
    }
}
