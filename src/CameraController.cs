/*
 * Makes this object follow a target each frame at a fixed depth, moving toward it smoothly.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform target;
    float trackingSpeed = 2f;

    private void Start()
    {
        // Without an assigned target, the object named "Character" is used instead.
        if(target == null)
        {
            //Assign main character if player didn't assign anything
            target = GameObject.Find("Character").transform;
        }
    }

    void Update()
    {
        //Position
        Vector3 pos = target.position;
        pos.y = target.position.y;
        // Depth is fixed at -15 and the view sits 1 unit to the right of the target.
        pos.z = -15f;
        pos.x = target.position.x +1f;
        pos.y = target.position.y;

        // The lerp step scales with the frame time, so movement speed stays about the same at any
        // frame rate.
        transform.position = Vector3.Lerp(transform.position, pos, trackingSpeed * 3f * Time.deltaTime);
    }

}
