using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inherits the DollScript fields such as scored and moveSpeed.
/// </summary>
public class Timer : DollScript
{
    // Start is called before the first frame update
    private Text text;
    private float timeLimit;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
