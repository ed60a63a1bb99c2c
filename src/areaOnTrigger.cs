/*
 * Once a Player-tagged object exists, moves this object forward by speed in local space on every
 * physics step, not scaled by time. It halts after travelling 300 units past where it was when the
 * selected car died, and it resumes once the car is no longer dead.
 */
using UnityEngine;

public class areaOnTrigger : MonoBehaviour
{
    public float speed;
    private bool isStop;
    private int stopCount;
    public GameObject player;
    private float selfPositionZ;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	void FixedUpdate ()
    {
        if(player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
        else
        {
            stopCount++;
            // The death check runs on every fifth FixedUpdate, and a recorded z of exactly 0
            // counts as not recorded.
            if(!isStop && stopCount % 5 == 0)
            {
                stopCount = 0;
                if(loadobj.myloadobj.selectCar.GetComponent<CarControl>().Isdead == true && selfPositionZ == 0)
                {
                    selfPositionZ = this.transform.position.z;
                }
                if (loadobj.myloadobj.selectCar.GetComponent<CarControl>().Isdead == true && selfPositionZ !=  0)
                {
                    if (this.transform.position.z - selfPositionZ >= 300)
                    {
                        isStop = true;
                    }
                }
            }
            
            if (isStop == true && loadobj.myloadobj.selectCar.GetComponent<CarControl>().Isdead == false)
            {
                isStop = false;
                selfPositionZ = 0;
            }

            if (isStop == false)
            {
                this.transform.Translate(Vector3.forward * speed);
            }
        }
        
	}
}
