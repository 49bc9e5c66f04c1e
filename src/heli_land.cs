/*
 * Raises a public flag on any collision; HelicopterMouseFlight clears it when climbing.
 */
using System;
using UnityEngine;

[Serializable]
public class heli_land : MonoBehaviour
{
    public bool hit = false;
    
    public virtual void Start() {
    }
    
    public virtual void Update() {
    }
    
    public virtual void OnCollisionEnter(Collision collision) {
        hit = true;
    }
}
