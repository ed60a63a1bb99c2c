/*
 * Moves this car sideways when the tagged player comes within 40 units. It slides toward the
 * player's side each physics step until x reaches ±8.7, then stops. While the player is still
 * close, it picks a direction again on the next step.
 */
using UnityEngine;

public class specialMoveCar : MonoBehaviour {
    GameObject player;
	public float moveSpeed = 0.12f;
	
    bool isleft = false;
    bool isright = false;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void FixedUpdate()
    {

        if (Vector3.Distance(transform.position, player.transform.position) < 40)
        {
            // A direction is chosen only while the car is stopped. It heads toward the player's
            // side, and a tie goes right.
            if (isleft == false && isright == false)
            {
                if (player.transform.position.x >= transform.position.x)
                {
                    isright = true;
                }
                else
                {
                    isleft = true;
                }
            }

        }

        carPosition();
        moveCar();
		
    }

    void moveCar()
    {
        if (isright == true)
        {
            transform.Translate(transform.right * moveSpeed);
            return;
        }

        if (isleft == true)
        {
            transform.Translate(-transform.right * moveSpeed);
            return;
        }
    }


    /// <summary>
    /// This runs before moveCar so that the step crossing ±8.7 is the car's last step in that
    /// direction.
    /// </summary>
    void carPosition()
    {
        if (isleft == true)
        {
            if (transform.position.x <= -8.7)
            {
                isleft = false;
            }
        }

        if (isright == true)
        {
            if (transform.position.x >= 8.7)
            {
                isright = false;
            }
        }
    }


}
