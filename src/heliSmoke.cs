/*
 * Drives smoke emission from height above ground: a downward ray up to 100 units sets the rates,
 * and a miss leaves them unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class heliSmoke : MonoBehaviour
{
    public virtual void Start() {
    }
    
    public virtual void Update() {
        RaycastHit hit;
        if(Physics.Raycast(transform.position, -Vector3.up, out hit, 100f))
        {
            if (hit.distance < 10)
            {
                // At 3 units up, min is 28 and max is 70.
                particleEmitter.minEmission = (7-hit.distance) * 7;
                particleEmitter.maxEmission = (10-hit.distance) * 10;
            }
            else
            {
                particleEmitter.maxEmission = 0;
                particleEmitter.minEmission = 0;
            }
        }
    }
}
