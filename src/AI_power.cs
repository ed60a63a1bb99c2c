/*
 * Moves a traffic car forward along its facing each physics step, and assigns it a road number
 * from its x position at start. Other objects call hoot and light to play a one-shot horn or flash
 * a light object. Contact with the Player-tagged collider makes the car spin out. Cars on road 3
 * halt once the selected car is dead and they have moved 300 units past where that was first seen,
 * and they resume when it lives again.
 */
using UnityEngine;

public class AI_power : MonoBehaviour {
    public GameObject player;
    public int playerRoad;
    public int aiRoad;
    public bool isLight;
    public bool isHoot;
    //Hoot sound
    public AudioClip _hoot;
    
    public float speed;
    public bool isdie;
    public bool isleft;
    public bool isright;
    private float _time;
    
    //light GameObject
    public GameObject lightGameObject;
    private float _lightTime;
    private int lightCount = 1;

    //是否停车
    public bool isStop;
    //停车计算时间stop
    private int stopCount;
    //记录车的z值（停下来的时候）
    private float selfPositionZ;
    // Use this for initialization
    void Start() {
        //判断车的位置（所在哪个路）
        selfInRoad();
    }

    void FixedUpdate() {
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
        stopCount++;
        // This runs every fifth step. The first pass after death records z, with zero meaning not
        // yet recorded, and a later pass stops the car once it is 300 units beyond that point.
        if (aiRoad == 3 && !isStop && stopCount % 5 == 0 ) {
            stopCount = 0;
            if (loadobj.myloadobj.selectCar.GetComponent<CarControl>().Isdead && selfPositionZ == 0) {
                selfPositionZ = transform.position.z;
            }
            if (loadobj.myloadobj.selectCar.GetComponent<CarControl>().Isdead && selfPositionZ != 0) {
                if (transform.position.z - selfPositionZ >= 300f) {
                    isStop = true;
                }
            }
        }
        if (isStop && !loadobj.myloadobj.selectCar.GetComponent<CarControl>().Isdead) {
            isStop = false;
            selfPositionZ = 0f;
        }
        if (!isdie && !isStop) {
            transform.Translate(transform.TransformDirection(transform.forward) * speed);
        } else if(isdie){
            // _time is capped near 3 s, but the Lerp factor _time*2 reaches its end at 0.5 s, so
            // the spin takes half a second: left cars turn their yaw from -180 to -90 and right
            // cars from 0 to 90.
            if (_time <= 3f)
            {
                _time += Time.deltaTime;
            }
            if (isleft)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Mathf.Lerp(-180f, -90f, _time * 2f), transform.localEulerAngles.z);
            } else if (isright) {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Mathf.Lerp(0f, 90f, _time * 2f), transform.localEulerAngles.z);
            }
        }
        // For example, with the player at z 100, this car removes itself once its z is 90 or less.
        if (transform.position.z + 10f <= player.transform.position.z)
        {
            Destroy(this.gameObject);
        }
        if (isLight && !isdie)
        {
            lightAction();
            playerRoad = loadobj.myloadobj.selectCar.GetComponent<CarControl>().getCarRoad();
            // Flashing lasts only while the player shares this car's road; after that the else
            // branch hides the light.
            if (aiRoad != playerRoad)
            {
                isLight = false;
            }
        }
        else
        {
            if (lightGameObject.activeSelf)
            {
                lightGameObject.SetActive(false);
            }
        }
    }
    public void hoot()
    {
        if (!isHoot)
        {
            // Only cars on the negative x side hoot, and isHoot limits it to once.
            if (transform.position.x < 0f)
            {
                PlayAudioClip(_hoot, transform.position, 0.5f);
                isHoot = true;
            }
        }
    }

    public void light()
    {
        if (transform.position.x < 0f)
        {
            isLight = true;
        }
    }
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // A separate temporary object plays the clip, so the sound outlives this car; it is
        // destroyed 10 s after the clip ends.
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.Play();
        Destroy(go, clip.length + 10);
        return source;
    }

    /// <summary>
    /// 判断车在哪个路上
    /// </summary>
    void selfInRoad() {
        // For example, x -3 gives road 1, x -7 gives road 2, and x -12 or any x of 0 or more gives
        // road 3.
        if (transform.position.x < 0)
        {
            if (transform.position.x > -5f)
            {
                aiRoad = 1;
            }
            else
            {
                if (transform.position.x < -5f && transform.position.x > -10f)
                {
                    aiRoad = 2;
                }
                else
                {
                    aiRoad = 3;
                }
            }
        }
        else
        {
            aiRoad = 3;
        }
    }
    void lightAction() {
        // This alternates 0.5 s on and 0.5 s off: with lightCount 1 the light is on until 0.5 s
        // and off until 1 s, then lightCount becomes 3, so it is on until 1.5 s and off until 2 s.
        if (_lightTime <= 0.5f * lightCount)
        {
            lightGameObject.SetActive(true);
        }
        else if (_lightTime < (lightCount + 1) / 2)
        {
            lightGameObject.SetActive(false);
        }
        else
        {
            lightCount += 2;
        }
        _lightTime += Time.deltaTime;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "Player")
        {
            // The car's side of the road picks which way it spins in FixedUpdate.
            if (transform.position.x > 0f)
            {
                isright = true;
            }
            else
            {
                isleft = true;
            }
            isdie = true;
            
        }
    }
}
