using System;
using UnityEngine;

[Serializable]
public class HelicopterMouseFlight : MonoBehaviour
{
    private float mousex;
    private float mousey;
    public GameObject heliModel;
    public float bankMaxF = 20f;
    public float bankMaxS = 45f;
    public float topSpeed = 10f;
    public heli_land Heli_land;
    public Control control;
    
    public virtual void Awake() {
        GameObject gui = GameObject.Find("GUI");
        // Needs an object named "GUI" with a Control component, or every FixedUpdate fails.
        control = (Control)gui.GetComponent("Control");
    }
    
    private float rot;
    private float forw;
    private float alti;
    private float side;
    
    public virtual void FixedUpdate() {
        mousex = Mathf.Clamp(control.x2, -1f, 1f);
        mousey = Mathf.Clamp(control.y2, -1f, 1f);
        //Makes the heli smoothly rotate
        rot = rot*0.9f + mousex*0.1f;
        transform.Rotate(0,rot,0);
        //Makes heli go forward
        forw = forw*0.998f + mousey*0.002f;
        transform.Translate(0,0,forw*(topSpeed*0.05f));
        //for sideway movement
        float x = Mathf.Clamp(control.x1, -1f, 1f) * 0.4f;
        side = side*0.995f + x*0.005f;
        transform.Translate(side,0,0);
        //Makes heli go up or down
        float input = Mathf.Clamp(control.y1, -1f, 1f);
        float up = 0;
        // Climbing clears the landed flag and turns gravity off so Translate drives the body; it stays
        // non-kinematic, as only then does the ground report the landing.
        if (input > 0)
        {
            up = 0.5f * input;
            Heli_land.hit = false;
            rigidbody.useGravity = false;
        }
        else
        {
            // Once grounded and not climbing, physics takes over and stored motion is zeroed so
            // nothing resumes on takeoff.
            if (Heli_land.hit)
            {
                rigidbody.useGravity = true;
                forw = 0;
                side = 0;
                alti = 0;
            }
            else
            {
                if (input < 0)
                {
                    up = 0.5f * input;
                }
                else
                {
                    up = 0;
                }
            }
        }
        
        // Forward speed scales the vertical input, so moving ahead makes climbing or descending
        // stronger.
        alti = alti*0.995f + (up+forw*up)*0.005f;
        
        transform.Translate(0,alti,0);
        
    }
    
    public virtual float Interpolate(float from, float to, float factor) {
        return Mathf.LerpAngle(from,to,factor*Time.deltaTime);
    }
}
