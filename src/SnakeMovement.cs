/*
 * Each frame, eases every body segment toward the follow point of the segment before it and turns
 * it toward that segment's rotation; list order matters, since each segment chases one already
 * moved.
 */
using System.Collections.Generic;
using UnityEngine;
public class SnakeMovement : MonoBehaviour
{
    public List<SnakeBodyPart> BodyParts = new List<SnakeBodyPart>();
    public float MinDistance = 0.1f;
    public float Speed = 8;
    public float RotationSpeed = 70;

    private float _dis;
    private Transform _currBodyPart;
    private Transform _prevBodyPart;
    private void Start()
    {
       
    }

    private void Update()
    {
        BodyFollow();
    }

    public void BodyFollow()
    {
        float tempSpeed = Speed;
        // Index 0 is the head, and this loop only moves the segments after it.
        for (int i = 1; i < BodyParts.Count; i++)
        {
            _currBodyPart = BodyParts[i].transform;
            _prevBodyPart = BodyParts[i - 1].transform;
            _dis = Vector3.Distance(BodyParts[i - 1].ToFollowPoint.position, _currBodyPart.position);
            Vector3 newpos = BodyParts[i - 1].ToFollowPoint.position;
            // Keeps every segment at the head's depth.
            newpos.z = BodyParts[0].transform.position.z;
            // The step grows with the gap: deltaTime 0.016, gap 0.2, MinDistance 0.1 and Speed 8
            // give 0.256, and the step is capped at 0.5.
            float T = Time.deltaTime * _dis / MinDistance * tempSpeed;
            if (T > 0.5f)
                T = 0.5f;
            _currBodyPart.position = Vector3.Slerp(_currBodyPart.position, newpos, T);
            _currBodyPart.rotation = Quaternion.Slerp(_currBodyPart.rotation, _prevBodyPart.rotation, T);
        }
    }
}
