/*
 * Spawns the lifeobj and oilobj prefabs on the track ahead of the selected car as its distance
 * passes fixed intervals. Once the game starts, Update caches the car and its CarControl, then
 * checks the thresholds each frame after that. When the game is not running, it resets the spawn
 * counters.
 */
using UnityEngine;

public class joysboth : MonoBehaviour {

    /*加油与生命道具管理*/
	// Use this for initialization

    bool isbothlifejoy = false;
    bool isbothoiljoy = false;
    public GameObject oilobj;
    public GameObject lifeobj;

    CarControl CCL;
    Transform target;
    public float disntanceForlifeboth=5000;
    public float lifeboth_times = 1;
    public float disntanceForoilboth=1200;
    public float oilboth_times = 1;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (informationsave.MyinformationSave.isGameStart)
        {
            // The frame that finds the car does no checks; they begin on the next frame.
            if (!target)
            {
                target = loadobj.myloadobj.selectCar;
                CCL = target.GetComponent<CarControl>();
            }
            else
            {
                Judgelife(CCL.runedDisntance);
                 Judgeoil(CCL.runedDisntance);
                
                if (CCL.runedDisntance <= 15000)
                {
                    if (isbothlifejoy) { Bothlife(); }
                }
                if (isbothoiljoy)
                {
                    Bothoil();
                }
            }
        }
        else
        {
            target = null;
            CCL = null;
            lifeboth_times = 1;
            oilboth_times = 1;
        }
	}
    void Judgelife(float disntance) {
        // Fires 1000 units before the next spawn point. With 5000 and times 1, the flag sets past
        // 4000 and Bothlife places the pickup at z 5000; the next one sets past 9000.
        if (disntance > (disntanceForlifeboth * lifeboth_times - 1000))
        {
            isbothlifejoy = true;
        }
    }
    void Judgeoil(float disntance){
        if (disntance > (disntanceForoilboth * oilboth_times - 500))
        {
            isbothoiljoy = true;
        }
    }
    void Bothlife() {
        // The integer Range excludes its maximum, so x falls between -5 and 4.
        Instantiate(lifeobj, new Vector3(UnityEngine.Random.Range(-5,5),1, disntanceForlifeboth * lifeboth_times), Quaternion.identity);
        lifeboth_times++;
        isbothlifejoy = false;
    }
    void Bothoil() {
        Instantiate(oilobj, new Vector3(UnityEngine.Random.Range(-5, 5), 1, disntanceForoilboth * oilboth_times), Quaternion.identity);
        oilboth_times++;
        isbothoiljoy = false;
    }
}
