/*
 * Lets the player drag this object with the mouse once canDrag is set, keeping the grab point
 * under the cursor.
 */
using UnityEngine;

public class Drag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    public bool canDrag = false;

    private void OnMouseDown()
    {
        if (canDrag)
        {
            gameObject.GetComponent<Animator>().Play("Idle");
            this.screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            // The cursor is projected at the object's own screen depth, and offset stores how far
            // the object sits from that point.
            this.offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        }
    }

    void OnMouseDrag()
    {
        if (canDrag)
        {
            // The depth saved on press keeps the drag in the object's plane.
            Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);

            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(screenPoint) + this.offset;
            this.transform.position = cursorPosition;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Dragon")
        {
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Dragon")
        {
        }
    }
}
