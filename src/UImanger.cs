/*
 * Drives the in-race HUD every frame from the selected car's CarControl: oil bars, distance,
 * scores, speed text and needle, timer, lives, warning tips and oil effects. Awake stores the
 * instance in the static myuimanger, which UnityAdsEvent uses to rewind the game-over tween.
 * Update fetches the car through loadobj once informationsave reports that the game has started.
 * It clears the car reference, the game-over tween and the gauge fills whenever the game isn't
 * running or the car's Isbuylife is set. Other scripts call OverTipsUIShow, DangerousCAR and
 * Nomoney for one-off effects.
 */
using UnityEngine;

public class UImanger : MonoBehaviour 
{
    public UIProgressBar _Master_oilbox;
    public UIProgressBar _auxiliary_oilbox;
    public UILabel _distanceShow;
    public UILabel _temporaryscore;
    public UILabel _score;
    public UILabel _dangerousCarjudgegold;
    public TweenPosition _overtipsUI;
    Transform target;
    CarControl CCL;
    public  UISprite[] leftvalue_tex;
    public  UISprite[] rightvalue_tex;
    public GameObject _backwardtips;
    public UITexture redtips;
    public GameObject pointer;

    public Transform UI_pause;

    string[] textrueName = new string[] { "youxi_5", "youxi_6", "youxi_7", "youxi_8" };
    public UILabel _gametime;
    

    public GameObject speedUptips;
    public UILabel SpeedValue;
    public GameObject[] oileffect;
    /// <summary>
    /// Once set it stays true, so OverTipsUIShow requests the interstitial only on its first call.
    /// </summary>
    public static bool _isDisplayInterstitial;

    public GameObject goldUP;
    public GameObject rootobj;
    
    public UISprite[] sprite_lifes = new UISprite[5];
    public static UImanger myuimanger = null;

    public TweenAlpha Nomoneytip;
    public Transform quitButton;
	// Use this for initialization
    void Awake()
    {
        myuimanger = this;
    }

    void Start()
    {
    }

    public UILabel _num;
    float _time;
    bool ispeed;
    UIPlayTween tw;
    public bool isshow;
	// Update is called once per frame
	void Update () 
    {
        PauseUIshow();
        if (informationsave.MyinformationSave.isGameStart)
        {
            // The car is looked up once and cached, and the HUD fields are filled starting on the
            // next frame.
            if (!target)
            {
                target = loadobj.myloadobj.selectCar;
                CCL = target.GetComponent<CarControl>();
            }
            else
            {
                _Master_oilbox.value = CCL.masteroilvalueFORUI;
                _auxiliary_oilbox.value = CCL.auxiliaryoilvalueFORUI;
                _distanceShow.text = CCL.runedDisntance.ToString("f0");
                _temporaryscore.text = "+ " + CCL.temporaryscoreforUI.ToString("F0");
                _score.text = CCL.runscore.ToString("f0");
                SpeedValue.text = CCL.UI_speed.ToString("f0");
                _gametime.text = CCL.calculateTime();
                // Any touch on the screen makes the gauge fill up, and no touch lets it drain.
                if (Input.touchCount > 0)
                {
                    ispeed = true;
                }
                else
                    ispeed = false;
                UI_Machineprogress();
                BackWardtipsUI();
                lifeUIshow(CCL.Mylife);
                RedtipsShow();
                SpeedUpUIshow();
                EffectOil();
                SpeedValuePoint();
            }
        }
        // The || short-circuits, so CCL is read only after the game has started. Clearing target
        // here makes the next started frame fetch the car again.
        if (!informationsave.MyinformationSave.isGameStart || CCL.Isbuylife)
        {
            target = null;
            _overtipsUI.ResetToBeginning();
            for (int i = 0; i < leftvalue_tex.Length; i++)
            {
                leftvalue_tex[i].fillAmount = 0.0f;
                rightvalue_tex[i].fillAmount = 0.0f;
            }

        }
    }
    public void OverTipsUIShow()
    {
        _overtipsUI.PlayForward();
        
        if (!_isDisplayInterstitial)
        {
            
            _isDisplayInterstitial = true;
            UseAndroidMethod.DisplayInterstitial();
            Debug.Log("dasabasdasdbabddsabasd");
            
        }
    }

    void UI_Machineprogress()
    {
        // Each of the four segments fills over one second of _time, and Lerp clamps t to 0..1. For
        // example, at _time 2.5 the first two segments are full, the third is half full and the
        // fourth is empty. Unscaled time keeps the gauge moving even when Time.timeScale is zero.
        _time = Mathf.Clamp(_time, 0, 4);
        if (ispeed)
        {         
            _time += Time.unscaledDeltaTime;
            pointer.GetComponent<UITweener>().Play(true);
        }
        else
       {      
            _time -= Time.unscaledDeltaTime;         
             pointer.GetComponent<UITweener>().Play(false);
        }       

            this.leftvalue_tex[0].fillAmount = Mathf.Lerp(0, 1, _time);
            this.leftvalue_tex[1].fillAmount = Mathf.Lerp(0, 1, _time - 1);
            this.leftvalue_tex[2].fillAmount = Mathf.Lerp(0, 1, _time - 2);
            this.leftvalue_tex[3].fillAmount = Mathf.Lerp(0, 1, _time - 3);

            // The right gauge copies the left one, segment by segment.
            this.rightvalue_tex[0].fillAmount = leftvalue_tex[0].fillAmount;
            this.rightvalue_tex[1].fillAmount = leftvalue_tex[1].fillAmount;
            this.rightvalue_tex[2].fillAmount = leftvalue_tex[2].fillAmount;
            this.rightvalue_tex[3].fillAmount = leftvalue_tex[3].fillAmount;
    }

    void BackWardtipsUI()
    {
        if (CCL.isbackward)
        {
            _backwardtips.GetComponent<UIPlayTween>().Play(true);
        }
        else
            _backwardtips.GetComponent<UIPlayTween>().Play(false);
    }

    void lifeUIshow(int num)
    {
        // Sprites with an index below num get the first name and the rest get the name ending in
        // s, so num 3 of five gives three of one and two of the other.
        for (int i = 0; i < sprite_lifes.Length; i++)
        {
            if (i < num)
            {
                sprite_lifes[i].spriteName = "xuanche_20";
            }
            else
                sprite_lifes[i].spriteName = "xuanche_20s";
        }
    }

    void RedtipsShow()
    {
        if (CCL.leftorrightfactor == 1)
        {
            redtips.alpha = 0;
        }
        else
        {
            // While the factor isn't 1, the alpha grows by about deltaTime each frame, because
            // Lerp(0,1,t) equals t for t between 0 and 1. It drops back to 0 as soon as the factor
            // is 1.
            redtips.alpha += Mathf.Lerp(0, 1, Time.deltaTime);
        }
    }

    void PauseUIshow()
    {
        if (informationsave.MyinformationSave.isPause && !loadobj.myloadobj.isquit)
        {
            UI_pause.GetComponent<UIPlayTween>().Play(true);
        }
        else
            UI_pause.GetComponent<UIPlayTween>().Play(false);
    }

    void SpeedUpUIshow()
    {
        if (isshow)
        {
            speedUptips.GetComponent<UIPlayTween>().Play(true);
            // When the tween finishes, stop clears isshow, and on the next frame both tweens are
            // reset to their start.
            EventDelegate.Add(speedUptips.GetComponent<UIPlayTween>().onFinished, stop);
        }
        else
        {
            speedUptips.GetComponent<TweenPosition>().ResetToBeginning();
            speedUptips.GetComponent<TweenAlpha>().ResetToBeginning();
        }
    }
    public void stop()
    {
        isshow = false;
    }

    void EffectOil()
    {
        // Activation changes only when the wanted effect is inactive, so the objects aren't
        // toggled every frame.
        if (_Master_oilbox.value > 0)
        {
            if (!oileffect[0].activeSelf)
            {
                oileffect[0].SetActive(true);
                oileffect[1].SetActive(false);
            }
        }
        else
        {
            if (!oileffect[1].activeSelf)
            {
                oileffect[0].SetActive(false);
                oileffect[1].SetActive(true);
            }        
        }
    }

    public void DangerousCAR()
    {
        // Spawns a copy of goldUP under rootobj at the local origin with unit scale. The position
        // passed to Instantiate is overwritten right after parenting.
        GameObject temp = (GameObject)GameObject.Instantiate(goldUP, goldUP.transform.position, Quaternion.identity);
        temp.transform.parent = rootobj.transform;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
    }

    public void Nomoney()
    {
        // Rewinding first lets the warning replay from the start when it is called repeatedly.
        Nomoneytip.ResetToBeginning();
        Nomoneytip.Play();
    }

    void SpeedValuePoint()
    {
        // The needle sits at 143 degrees at zero speed and turns 160 degrees at maxspeed + 120.
        // For example, maxspeed 180 and speed 150 give a ratio of 0.5 and an angle of 63.
        float speedRatio = CCL.UI_speed / (CCL.maxspeed + 120);
        pointer.transform.localEulerAngles = new Vector3(0, 0, 143 - 160 * speedRatio);

    }

}
