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
        float ax = 10 * Input.acceleration.x; //geral
        float ay = 10 * Input.acceleration.y; //geral 

        Vector2 gravity = new Vector2(ax, ay);
        Physics2D.gravity = gravity;
    }
}
