/*
 * Moves a hint hand sprite in a loop from a start point to an end point. Both points are picked by
 * the play type stored in ManagerData. The hand hides just before the end and reappears at the
 * start.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{
    public Transform[] tranStart;
    public Transform[] tranEnd;

    private Transform tranHand;
    private SpriteRenderer spriteHand;

    public float speed;

    private ManagerData managerData;
    /// <summary>
    /// Used as an index into tranStart and tranEnd, so both arrays need an entry for every play
    /// type value.
    /// </summary>
    private int typePlay;

    // Use this for initialization
    void Start()
    {
        managerData = ManagerData.Instance;
        typePlay = managerData.GetTypePlay();

        tranHand = gameObject.transform;
        spriteHand = gameObject.GetComponent<SpriteRenderer>();

        tranHand.position = tranStart[typePlay].position;

        // A negative x scale mirrors the hand when it travels to the right.
        if (tranStart[typePlay].position.x < tranEnd[typePlay].position.x)
        {
            tranHand.localScale = new Vector3(-5, 5);
        }
        else
        {
            tranHand.localScale = new Vector3(5, 5);
        }
    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector3.Distance(tranHand.position, tranEnd[typePlay].position);

        // The sprite is hidden only inside a narrow band 0.12 to 0.15 from the end. It stays
        // hidden until the next restart shows it again.
        if (distance < 0.15f && distance > 0.12f)
        {
            spriteHand.enabled = false;
        }
        else if (distance < 0.05f)
        {
            // Within 0.05 of the end, the hand jumps back to the start and shows again. The
            // MoveTowards below still moves it one step in the same frame.
            tranHand.position = tranStart[typePlay].position;
            spriteHand.enabled = true;
        }

        tranHand.position = Vector3.MoveTowards(tranHand.position, tranEnd[typePlay].position, speed * Time.deltaTime);
    }
}
