using UnityEngine;
/// <summary>
///  This is just for setting the destination point globe animation
///  
/// </summary>
public class DestinationPointRotaion : MonoBehaviour {
    public Material[] destinationPoint_Materials; // an array of materials that need to animate
    float speed;  // speed of the animation
	
	void Update ()  // here we animate the all material.
    {
		
        // The offset keeps growing without bound, so the scroll never resets; texture wrap mode
        // decides whether it repeats.
        speed += Time.deltaTime*0.2f;
        // Exactly three materials are indexed, so the array must hold at least three or this
        // throws every frame.
        destinationPoint_Materials[0].mainTextureOffset= new Vector2(speed,speed);
        destinationPoint_Materials[1].mainTextureOffset = new Vector2(speed, speed);
        destinationPoint_Materials[2].mainTextureOffset = new Vector2(speed, speed);
    }
}
