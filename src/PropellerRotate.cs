/*
 * Spins a part by recomputing its local rotation each frame from total elapsed time plus an
 * offset.
 */
using System;
using UnityEngine;

[Serializable]
public class PropellerRotate : MonoBehaviour
{
    public Vector3 rotationAxis = Vector3.up;
    public float angleOffset;
    public float angleRotationSpeed;
    
    public virtual void LateUpdate() {
        transform.localRotation = Quaternion.AngleAxis(angleRotationSpeed * Time.time + angleOffset, rotationAxis);
    }
}
