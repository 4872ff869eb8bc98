/*
 * Wanders the object left or right at moveSpeed units per second, picking a random direction,
 * which may repeat the current one, after each random interval of decisionTime.x to decisionTime.y
 * seconds.
 */
using UnityEngine;

public class DollAnimated : MonoBehaviour
{

    public float moveSpeed = 1f;
    public Vector2 decisionTime = new Vector2(1, 2);
    internal Vector3[] moveDirections = new Vector3[] { Vector3.right, Vector3.left };
    internal Transform thisTransform;

    internal float decisionTimeCount;
    internal int currentMoveDirection;
    // Start is called before the first frame update
    void Start()
    {
        thisTransform = transform;
        decisionTimeCount = Random.Range(decisionTime.x, decisionTime.y);
        ChooseMoveDirection();
    }

    // Update is called once per frame
    void Update()
    {
        thisTransform.position += moveDirections[currentMoveDirection] * Time.deltaTime * moveSpeed;

        if (decisionTimeCount > 0)
        {
            decisionTimeCount -= Time.deltaTime;
        }
        else
        {
            decisionTimeCount = Random.Range(decisionTime.x, decisionTime.y);
            ChooseMoveDirection();
        }
    }
    private void ChooseMoveDirection()
    {
        // The int overload of Random.Range excludes its maximum, so this yields 0 or 1, an index
        // into moveDirections.
        currentMoveDirection = Random.Range(0, moveDirections.Length);
    }
}
