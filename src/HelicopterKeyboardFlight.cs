/*
 * Flies a helicopter from the mouse pointer and the arrow keys on each physics step. The pointer's
 * offset from screen centre yaws and moves the root transform, and the arrows add strafe and
 * climb. Each control feeds a smoothed speed field that carries over between steps, while the
 * child model is eased toward bank and pitch angles.
 */
using System;
using UnityEngine;

[Serializable]
public class HelicopterKeyboardFlight : MonoBehaviour
{
    private float mousex;
    private float mousey;
    public Transform heliModel;
    public float bankMaxF = 20f;
    public float bankMaxS = 45f;
    public float topSpeed = 10f;
    
    private float rot;
    private float forw;
    private float alti;
    private float side;
    
    public virtual void FixedUpdate() {
        // Maps the pointer to about -1..1 around screen centre; on a 1920-wide screen, x 1440
        // gives (1440-960)/960 = 0.5.
        mousex = (Input.mousePosition.x - Screen.width/2) / (Screen.width/2);
        mousex = Mathf.Clamp(mousex, -1f, 1f);
        
        mousey = (Input.mousePosition.y - Screen.height/2) / (Screen.height/2);
        mousey = Mathf.Clamp(mousey, -1f, 1f);
        
        var bankRotation = heliModel.rotation;
        var bankAngles = bankRotation.eulerAngles;
        bankAngles.z = Interpolate(bankAngles.z, -mousex * bankMaxS, 2);
        bankRotation.eulerAngles = bankAngles;
        heliModel.rotation = bankRotation;
        
        //Makes the heli smoothly rotate
        rot = rot*0.9f + mousex*0.1f;
        // With mousex held at 1, rot converges toward 1, so yaw approaches one degree per step.
        transform.Rotate(0,rot,0);
        
        var pitchRotation = heliModel.rotation;
        var pitchAngles = pitchRotation.eulerAngles;
        pitchAngles.x = Interpolate(pitchAngles.x, mousey * bankMaxF, 1);
        pitchRotation.eulerAngles = pitchAngles;
        heliModel.rotation = pitchRotation;
        
        //Makes heli go forward
        forw = forw*0.99f + mousey*0.01f;
        // At full pointer offset forw nears 1, and with topSpeed 10 the body moves 0.5 units
        // forward per step.
        transform.Translate(0,0,forw*(topSpeed*0.05f));
        
        //for left&right arrow rotatoin
        float strafe = 0;
        if(Input.GetKey("left"))
        strafe = -0.3f;
        else
        if(Input.GetKey("right"))
        strafe = 0.3f;
        else
        strafe = 0;
        //for sideway movement
        var sideRotation = heliModel.rotation;
        var sideAngles = sideRotation.eulerAngles;
        // Holding right with the pointer centred targets -(0.3*3)*45 = -40.5 degrees of bank.
        sideAngles.z = Interpolate(sideAngles.z, -(strafe * 3 + mousex) * bankMaxS, 2);
        sideRotation.eulerAngles = sideAngles;
        heliModel.rotation = sideRotation;
        
        side = side*0.99f + strafe*0.01f;
        transform.Translate(side,0,0);
        
        //Makes heli go up or down with up and down arrows
        float _up = 0;
        if(Input.GetKey("up"))
        _up = 0.3f;
        else
        if(Input.GetKey("down"))
        _up = -0.3f;
        else
        _up = 0;
        
        alti = alti*0.99f + _up*0.01f;
        
        transform.Translate(0,alti,0);
        
    }
    
    public virtual float Interpolate(float from, float to, float factor) {
        // LerpAngle takes the shorter way round 0/360; inside FixedUpdate deltaTime is the fixed
        // step, so with 0.02 and factor 2 each call closes 4% of the gap.
        return Mathf.LerpAngle(from,to,factor*Time.deltaTime);
    }
}
