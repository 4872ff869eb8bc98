/*
 * Each frame sets both the material's texture offset and the object's x position to the camera's x
 * times speed, keeping y.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class ScrolledTileMap : MonoBehaviour
{
    public Transform cam;
    public float speed;
    private float pos;

    public void Update()
    {
        // control move backgound image, cam := our camera
        gameObject.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(cam.position.x * speed,0 );
        transform.position = new Vector2(cam.position.x * speed, gameObject.transform.position.y);
    }


}
