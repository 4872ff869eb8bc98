using UnityEngine;

public class CanvasGamePlay : MonoBehaviour
{

    public Transform cam;
    public float speed = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only x follows the camera, scaled by speed; with speed 0.5 and camera x 10, x becomes 5.
        transform.position = new Vector2(cam.position.x * speed, gameObject.transform.position.y);
    }
}
