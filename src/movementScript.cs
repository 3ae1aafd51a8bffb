using UnityEngine;

public class movementScript : MonoBehaviour {

    // Use this for initialization
    void Start()
    { 
    }

    //FixedUpdate atualiza a gravidade de acordo com a aceleracao do device
    void FixedUpdate()
    {
        // Scaled by 10, an upright device with acceleration.y ≈ -1 gives gravity (0, -10).
        Physics2D.gravity = new Vector2(10 * Input.acceleration.x, 10 * Input.acceleration.y);
    }
}
