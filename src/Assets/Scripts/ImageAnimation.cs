using UnityEngine;
using UnityEngine.UI;

public class ImageAnimation : MonoBehaviour
{
    public int spritePerFrame = 6;
    public bool loop = true;
    public Sprite[] sprites;
    public bool destroyOnEnd = false;

    private int index = 0;
    private Image image;
    private int frame = 0;
    
    // Start is called before the first frame update
    void Awake()
    {
        // The Image is fetched in Awake so it is set before any Update.
        image = GetComponent<Image>();

    }

    // Update is called once per frame
    void Update()
    {
        // A non-looping animation stops once index reaches the sprite count.
        if (!loop && index == sprites.Length) return; // if not loop, done with sprites
        frame++;
        // With spritePerFrame 6, each sprite shows for 6 frames; the first appears on the 6th
        // frame.
        if (frame < spritePerFrame) return; // switch sprite once every spritePerFrame frames
        image.sprite = sprites[index];
        frame = 0;
        index++;
        if (index >= sprites.Length)
        {
            if (loop) index = 0; // continue animation
            // Destruction happens at the end even when loop is true.
            if (destroyOnEnd) Destroy(gameObject);
        }
    }
}
