/*
 * Each frame, snaps this object's position, including z, to the main camera's position whenever x
 * or y differ by more than DIFF.
 */
using System;
using UnityEngine;

public class FollowMainCamera: MonoBehaviour
{
    const float DIFF = 0.001f;
    public void Update()
    {
        if ( Math.Abs( Camera.main.transform.position.x - transform.position.x ) > DIFF 
            || Math.Abs( Camera.main.transform.position.y - transform.position.y ) > DIFF  )
        {
            transform.position = Camera.main.transform.position;
        }
    }
}
