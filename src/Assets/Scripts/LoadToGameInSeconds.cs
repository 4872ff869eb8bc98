using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadToGameInSeconds : MonoBehaviour
{
    [SerializeField] private float delay;
    [SerializeField] private float timer;


    void Update()
    {
        // The timer starts from its serialized value, so a nonzero value shortens the wait.
        timer += Time.deltaTime;         //  create a counter

        if (timer > delay)              // if timer's greater than delay then load scene "GamePlay"
        {
            SceneManager.LoadScene("GamePlay");
        }
    }
}
