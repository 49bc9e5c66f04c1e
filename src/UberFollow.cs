/*
 * Makes a camera trail a target by chasing a hidden "Focus" object that is parented to the target,
 * sitting above and behind it in the target's local space. Each physics step blends the camera's
 * position a fixed fraction toward the focus, with separate factors for the horizontal axes and
 * for height, and then aims the camera at the target.
 */
using System;
using UnityEngine;

[Serializable]
public class UberFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 3f;
    public float height = 1.0f;
    public float heightSmooth = 0.5f;
    public float distanceSmooth = 0.15f;
    private Transform focus;
    
    public virtual void Start() {
        // Parenting keeps the focus behind the target as the target turns.
        focus = new GameObject("Focus").transform;
        focus.parent = target;
        focus.localPosition = new Vector3(0, height, -distance);
        // Both smoothing factors are clamped to 0..100.
        if(heightSmooth < 0)
        {
            heightSmooth = 0;
        }
        else
        {
            if(heightSmooth > 100)
            {
                heightSmooth = 100;
            }
        }
        
        if(distanceSmooth < 0)
        {
            distanceSmooth = 0;
        }
        else
        {
            if(distanceSmooth > 100)
            {
                distanceSmooth = 100;
            }
        }
    }
    
    /// <summary>
    /// If called before Start, focus is still null, and Start later attaches it to this new target.
    /// </summary>
    public virtual void SetCameraTarget(Transform t) {
        target = t;
        // After Start the focus moves to the new target.
        if(focus)
        {
            focus.parent = target;
            focus.localPosition = new Vector3(0, height, -distance);
        }
    }
    
    public virtual void FixedUpdate() {
        if(target)
        {
            var positionX = transform.position;
            // With distanceSmooth 0.15, camera x 0 and focus x 10, x becomes 1.5 this step.
            positionX.x = (1.0f-distanceSmooth) * positionX.x + distanceSmooth * focus.position.x;
            transform.position = positionX;
            var positionZ = transform.position;
            positionZ.z = (1.0f-distanceSmooth) * positionZ.z + distanceSmooth * focus.position.z;
            transform.position = positionZ;
            var positionY = transform.position;
            positionY.y = (1.0f-heightSmooth) * positionY.y + heightSmooth * focus.position.y;
            transform.position = positionY;
            transform.LookAt(target);
        }
    }
    
    /// <summary>
    /// Re-enabling the component lets FixedUpdate move the camera again.
    /// </summary>
    public virtual void GoBabyGo() {
        enabled = true;
    }
}
