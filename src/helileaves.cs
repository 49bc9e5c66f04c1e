/*
 * Scales leaf particle emission by ground clearance: a downward ray sets the rates below 10 units
 * and zeroes them otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class helileaves : MonoBehaviour
{
    public virtual void Start() {
    }
    
    public virtual void Update() {
        RaycastHit hit;
        if(Physics.Raycast(transform.position, -Vector3.up, out hit, 100f))
        {
            if (hit.distance < 10)
            {
                // At 2 units up, min is 15 and max is 360.
                particleEmitter.minEmission = (5-hit.distance)*5;
                particleEmitter.maxEmission = (20-hit.distance)*20;
            }
            else
            {
                particleEmitter.maxEmission = 0;
                particleEmitter.minEmission = 0;
            }
        }
    }
}
