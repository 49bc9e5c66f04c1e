using System;
using UnityEngine;

[Serializable]
public class Control : MonoBehaviour
{
    public float x1;
    public float y1;
    public float x2;
    public float y2;
    
    public virtual void Update() {
        x1 = 0;
        y1 = 0;
        x2 = 0;
        y2 = 0;
        if(Input.GetMouseButton(0))
        {
            // Each half of the screen is a pad: the stick is the cursor's offset from that half's
            // centre, as a fraction of the half's half-width and half-height.
            float padWidth = Screen.width/4f;
            bool left = Input.mousePosition.x < Screen.width/2f;
            float x = (Input.mousePosition.x - (left ? padWidth : 3*padWidth)) / padWidth;
            float y = (Input.mousePosition.y - Screen.height/2f) / (Screen.height/2f);
            if(left)
            {
                x1 = x;
                y1 = y;
            }
            else
            {
                x2 = x;
                y2 = y;
            }
        }
    }
}
