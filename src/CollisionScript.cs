/*
 * Moves this object one unit along its local forward axis every frame. While a collision is in
 * progress, it snaps the object back to the last position recorded before contact, using the
 * isColliding flag set on collision enter and cleared on exit.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour
{
    private bool isColliding = false;
    private Vector3 lastPosition;
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // Restoring happens before the forward step, so each colliding frame starts again from the
        // pre-contact spot.
        if (isColliding == false)
            lastPosition = transform.position;
        else
            transform.position = lastPosition;
        transform.Translate(Vector3.forward);
        print(lastPosition);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (isColliding == false)
        {
            isColliding = true;
        }

        foreach (ContactPoint contact in collision.contacts)
        {

        }

    }

    void OnCollisionExit(Collision collisionInfo)
    {

        if (isColliding == true)
        {
            isColliding = false;
        }
    }

}
