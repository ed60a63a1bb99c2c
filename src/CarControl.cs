/*
 * Drives the player's car in a lane-dodging runner and keeps its run state: fuel, lives, speed,
 * distance, score and near-miss count. Each physics step while the game is started, FixedUpdate
 * runs the side-car boost check and schedules GameStart one second later. GameStart turns tilt and
 * touch input into movement and steering, burns fuel, updates lane and score, and ends with the
 * death check. Trigger contacts refill fuel or lives or register a crash. A crash sets Isimpact,
 * which makes the death check start Flipcar coroutines that spin the car out and then clear the
 * crash state.
 */
using UnityEngine;
using System;
using System.Collections;

public class CarControl : MonoBehaviour {
	/// <summary>
	/// An AI crash removes a life only while this is above zero, a life pickup adds one only below
	/// 5, and zero counts as death in Deadjudge.
	/// </summary>
	public int Mylife = 1;  //当前玩家的生命

	/// <summary>
	/// Set in Awake, so it refers to whichever instance woke last.
	/// </summary>
	public static CarControl mycarcontrol;

	public float runedDisntance=0.0f; //已经跑过的里程
	public float runscore=0.0f; //在该场次中获得的分数
	public float temporaryscoreforUI=0.0f; //暂时或者的分数

	/// <summary>
	/// Counts distinct nearby AI cars seen by addtionscore; SaveDate stores it truncated to an int.
	/// </summary>
	public float _dangerousCargold = 0.0f;  //已躲过的obj数量

	/// <summary>
	/// Forward step per Run call before the side boost is added; TouchEvent pulls it toward
	/// maxSpeedscale while input is held and back toward minSpeedScale on release.
	/// </summary>
	public float currentspeedscale = 0.5f;  //当前速度
	/// <summary>
	/// Both bounds rise by 0.065 at each timed speed-up in Run; after all eight they are 1.02 and
	/// 1.52.
	/// </summary>
	public float minSpeedScale = 0.5f;
	public float maxSpeedscale = 1.0f;
	/// <summary>
	/// The main tank drains first, and the auxiliary tank below only drains once this is zero;
	/// oilSystem keeps both in 0..1.
	/// </summary>
	[HideInInspector]
	public float masteroilvalueFORUI;  //ui上显示的值
	[HideInInspector]
	public float auxiliaryoilvalueFORUI; //ui上显示的值
	private float translatescale = 20.0f;  //平移速度基值
	public Transform _Carbody; //车身
	/// <summary>
	/// _shijian drives the speed-up schedule in Run, while gametime is folded into minutes by
	/// calculateTime.
	/// </summary>
	public float _shijian;  //已跑的时间
	public float gametime;  //已跑时间

	public float master_oilboxnum=1.0f;  //油箱容量
	public float auxiliary_oilboxnum=1.0f;
	public float JoyOilBoxNum=1.0f;

	/// <summary>
	/// Set to 3 by addtionscore when x is beyond ±8, tripling fuel use per call, and back to 1
	/// otherwise.
	/// </summary>
	public float leftorrightfactor=1.0f;  //油耗因数
	private Vector3 playerDIR=Vector3.zero;   //控制输入

	/// <summary>
	/// Starts at 1; Run raises it each time _shijian passes 30 times its value, and it stops at 9.
	/// </summary>
	public float _speedup_times=1;  //加速次数
	/// <summary>
	/// Divides the hold or release time in TouchEvent to form the lerp factor.
	/// </summary>
	public float speedupscale=4.0f;  //加速倍数
	public Transform nearwheel;
	public bool Isdead=false;   //车体是否死亡
	public bool Isimpact=false;  //车体是否被撞击
	private float rotationSnapTime=0.3f;  //车体旋转速度
	private float yVelocity=0.0f;    //车体旋转速度（曲线取值）
	public bool Isbuylife;  //是否购买了生命值，以便于复活
	[HideInInspector]
	public  bool isbackward=false;   //是否处于路面后部
	private float _playerDirX;     //玩家控制的方向均值属性

	public Vector3 temporarypos;  //临时位置 
	/// <summary>
	/// Each of these grows while input is held or released, and each branch of TouchEvent zeroes
	/// the other, so a lerp factor restarts from zero after a switch.
	/// </summary>
	private float _touchTime=0.0f;    //双指加速哦处理时间
	private float _releaseTime=0.0f;
	public GameObject _effect_speedline;  //加速线
    public GameObject _effect_n2o;      //N20尾焰
    /// <summary>
    /// Makes the camera widen once per hold: set on the first held frame, cleared on release.
    /// </summary>
    private bool _touchOnece = false;       //一次触发状态
    /// <summary>
    /// Name of the last car counted as a near miss.
    /// </summary>
    private string previouscarname=string.Empty; //最近的车名字

/*车辆最高最低时速，用于调节 UI时速*/
	public float _maxspeed; //UI显示时速上限
	public float _minspeed;//UI显示时速下限

	public float UI_speed;  //ui显示时速
	public float timeforUI;

	/// <summary>
	/// _flipYaw is the random extra yaw set on each AI crash; flipTime is spin progress shared by
	/// all running Flipcar coroutines.
	/// </summary>
	private float _flipYaw=0.0f;
	private float flipTime=0f;

	public Transform peoplebody;  //人子节点
	public GameObject Playerbody;  //
	private GameObject nearcar;  //附近的车
	private int carRoad;   //车道距离

	private float second;
	private float minute;
	private float hour;


	void Awake()
	{
		mycarcontrol = this;
	}


	void Start () 
	{
	    // Replaces the field's initial 20; Run lerps sideways speed up to this plus 10 with a
	    // touch, or half of it without.
	    translatescale = 3700.0f;
		olisetup(); //初始化油箱量
		Resettime();  //清空时间
 	}



	/// <summary>
	/// Resettime copies these into _maxspeed and _minspeed, and speedAddadd targets maxspeed plus
	/// 15 per speed-up after the first.
	/// </summary>
	public float maxspeed=275f;
	public float minspeed=100f;
	void Update () 
	{

	}

	void FixedUpdate()
	{
		if(informationsave.MyinformationSave.isGameStart)  //如果游戏已经开始
		{
		// Invoke queues a new GameStart one second later on every fixed step, so GameStart runs
		// once per step with a one-second lag and can still arrive after isGameStart turns false,
		// which is why it checks the flag again.
		Invoke("GameStart",1f);
		RayAccEvent();

		}
	}

	public bool istestevent=false;
	void GameStart()
	{
        if (informationsave.MyinformationSave.isGameStart)
        {

		// Any time scale other than 1 stops movement, fuel use and timers.
		if(!Isdead&&Time.timeScale==1&&!Isimpact)  //如果车体没有死亡、没有暂停、没有被撞击
		{
		oilSystem();  //油箱系统,减少油箱油量
			playerDIR.z = Input.GetAxis("Vertical");  //Z轴
			playerDIR.x = Input.acceleration.x;
			// Length is only clamped above 1, then scaled by deltaTime; e.g. a tilt of 0.3 with
			// deltaTime 0.02 gives x = 0.006.
			if (playerDIR.sqrMagnitude > 1.0f) {playerDIR.Normalize();}
			playerDIR *= Time.deltaTime;   //单帧内的移动向量
			Run(); //控制前进、左右移动、车体旋转
			LimitePosition_X();  //限制X轴的范围
			TouchEvent();  //点击事件
			Bothpolicecar();
			carPositionX();  //根据位置判断车道
			judgebackwards();  //判断是否位于李美序路面
			addtionscore();  //加分系统
		runedDisntance = transform.position.z;
		_shijian += Time.fixedDeltaTime;  //累加时间
		gametime += Time.fixedDeltaTime;
		}
		    // Revival restores at least one life, refills both tanks if the auxiliary one is
		    // empty, and runs one Flipcar; the Deadjudge call below then sees the restored values.
		    if(Isdead && Isbuylife)  //如果车体已经死亡了，而你也购买了生命值
		    {
				UImanger._isDisplayInterstitial=false;
				if(Mylife==0){Mylife=1;}   //至少得加1点生命，否则又复活不了
				if(auxiliaryoilvalueFORUI==0){olisetup();}  //如果辅助油箱的油量没有了，那就全都补满
				StartCoroutine(this.Flipcar());   //车体反转
				Isdead=false;
				Isbuylife=false;
		    }
       }
		Deadjudge();  //判断车体是否死亡
	}
	void Run()
	{
		// A lerp with deltaTime as factor equals currentspeedscale plus acorssAccScale times
		// deltaTime; e.g. 0.5 with a boost of 30 and deltaTime 0.02 moves 1.1 units.
		transform.Translate (transform.TransformDirection (Vector3.forward) * Mathf.Lerp (currentspeedscale, currentspeedscale + acorssAccScale, Time.deltaTime));    //Z轴移动
		//handle rotation //左右旋转
		if (playerDIR.x >= 0.1f) {_playerDirX = 1;} 
		else if (playerDIR.x <= -0.1f) {_playerDirX = -1;} 
		else {_playerDirX = playerDIR.x;}
		// _playerDirX snaps to ±1 once the scaled tilt reaches 0.1 and otherwise stays as is, and
		// its size picks a point between 15 and the upper speed; e.g. with a touch and x = 0.006
		// the speed is 15 + 3695*0.006 ≈ 37.2, moving about 0.22 units sideways.
		if(Input.touchCount>0)
		transform.Translate (transform.TransformDirection (Vector3.right) * Mathf.Lerp (15.0f, translatescale+10, Mathf.Abs (_playerDirX)) * playerDIR.x);   //X轴移动
		else
		transform.Translate (transform.TransformDirection (Vector3.right) * Mathf.Lerp (15.0f, translatescale/2, Mathf.Abs (_playerDirX)) * playerDIR.x);   //X轴移动

		// e.g. x = 0.006 gives a target of -18 degrees.
		float wantRotation = Mathf.Clamp(playerDIR.x * -3000.0f,-125f,125f);  //限制旋转角度
		float currentRotation = _Carbody.eulerAngles.z;  //当前z轴旋转角度
		if (Input.touchCount > 0) { currentRotation = Mathf.SmoothDampAngle(currentRotation, wantRotation, ref yVelocity, rotationSnapTime); } else { currentRotation = Mathf.SmoothDampAngle(currentRotation, wantRotation, ref yVelocity, rotationSnapTime/2); };
		_Carbody.transform.rotation = Quaternion.Euler(Vector3.down * currentRotation * 4.0f);  //区域旋转，使车体旋转
		// Speed-ups fire at 30, 60 ... 240 of _shijian, eight in all, each also starting a
		// speedAddadd coroutine.
		if(_shijian>=30f*_speedup_times&&_speedup_times<9)
		{
			_speedup_times+=1;
			minSpeedScale+=0.065f;
			maxSpeedscale+=0.065f;
			StartCoroutine(speedAddadd());
			soundControl.m_soundCountrol.playSystemSpeedUpSound();
			UImanger.myuimanger.isshow=true;
		}
	}
	
	IEnumerator speedAddadd()   //速度累加
	{
		// Raises both UI speed bounds by 10 per second of frame time until _maxspeed reaches
		// maxspeed + 15*(_speedup_times-1); after the first speed-up that is 290, about 1.5 s from
		// 275.
		while(_maxspeed<maxspeed+(15f*_speedup_times-15f))
		{
			//避免这样直接增加造成的一瞬间maxspeed scale过大，水平线出现瑕疵，因此采取渐进形式，之前的版本会明显地出现水平线
			this._minspeed+=Time.deltaTime*    10.0f;
			yield return this._maxspeed+=Time.deltaTime*     10.0f;   //在原速率上加速
		}
	}

	
	void LimitePosition_X()  //限制X轴的范围
	{
			float tempPos_x =transform.position.x;
			// The last 0.9 units inside this limit on each side are the high-fuel edge in
			// addtionscore.
			tempPos_x = Mathf.Clamp (tempPos_x, -8.9f, 8.9f);
			transform.position = new Vector3 (tempPos_x, transform.position.y, transform.position.z);
	}

	void TouchEvent()  //点击事件
	{
		// A positive vertical axis counts as holding the screen, so keyboard input also
		// accelerates.
		if (Input.touchCount >= 1||Input.GetAxis ("Vertical")>0f) {   //如果有触摸或者按下前进键
			_releaseTime=0f;

		
			_touchTime+=Time.deltaTime;
			// _touchTime keeps growing while the touch is held, and each step lerps from the current
			// value. Full speed is reached before _touchTime/speedupscale reaches 1 at 4 s.
			currentspeedscale=Mathf.Lerp(currentspeedscale,maxSpeedscale,_touchTime/speedupscale);   //无论如何只要双击就会加速，不用考虑速度上升的速度
			UI_speed=Mathf.SmoothStep(UI_speed,_maxspeed,_touchTime/speedupscale);
			soundControl.m_soundCountrol.screenClick();
			_effect_n2o.SetActive(true);
			// SmoothFollow also ignores the request while its field of view is already widening.
			if(!_touchOnece) { _touchOnece=true;SmoothFollow.changeCammeraDistance(70f); } 
		}
		else if(!isacc)  //没有触摸且没有侧向加速
		{
			// While a side boost is active the release branch is skipped entirely, so speed is not
			// lowered and the effects stay on.
			_touchOnece=false;
			_touchTime=0f;
			_releaseTime+=Time.deltaTime;
			currentspeedscale=Mathf.Lerp(currentspeedscale,minSpeedScale,_releaseTime/speedupscale);  //直接恢复原状
			UI_speed=Mathf.SmoothStep(UI_speed,_minspeed,_releaseTime/speedupscale);

			_effect_speedline.SetActive(false);
			_effect_n2o.SetActive(false);
			soundControl.m_soundCountrol.screenNormal();
		}
	}
	void PlayTrue()  //并没有延时
	{
			_effect_speedline.SetActive (true);
	}




	void oilSystem()   //油箱系统
	{
		// Each call removes 0.007 * factor * deltaTime, e.g. 0.00014 at factor 1 and deltaTime
		// 0.02, so a 0.1 tank lasts about 714 calls, or 238 at the edges.
		if(masteroilvalueFORUI>0)   //如果大油箱还有油
		{

			masteroilvalueFORUI-=0.007f*leftorrightfactor*Time.deltaTime;   //消耗大油箱的油量
			masteroilvalueFORUI=Mathf.Clamp(masteroilvalueFORUI,0f,1f);  //余油量必须在0-1之间
		}
		else   //大油箱没油了
		{

			// The clamp makes an empty tank exactly 0, which is what Deadjudge tests for.
			auxiliaryoilvalueFORUI-= 0.007f*leftorrightfactor*Time.deltaTime; //消耗副油箱的油量
			auxiliaryoilvalueFORUI=Mathf.Clamp(auxiliaryoilvalueFORUI,0f,1f);
		}
	}

	public void olisetup()  //设置油箱的量，最大容量是1f
	{
		masteroilvalueFORUI=oiltime(master_oilboxnum);
		auxiliaryoilvalueFORUI=oiltime(auxiliary_oilboxnum);
	}
	void OnTriggerEnter(Collider other)   //碰撞触发器
	{
		// The oil refill can pass 1 until the clamp in the next oilSystem call, e.g. 0.95 becomes
		// 1.05, then 1.
		if(other.collider.tag=="oil")      //碰撞到油金属
		{
			Destroy(other.collider.gameObject); //毁掉油金属实例
			if(masteroilvalueFORUI<1)
			{	masteroilvalueFORUI+=oiltime(JoyOilBoxNum);}
				soundControl.m_soundCountrol.playGetOilSound();
		}
		else if(other.collider.tag=="life")
		{
			Destroy(other.collider.gameObject);
			soundControl.m_soundCountrol.playGetOilSound();
            Resources.UnloadUnusedAssets();
			if(Mylife<5)
			{Mylife+=1;}
		}
		else if(other.collider.tag=="AI")       //碰撞到AI的车体
		{
			// Integer Random.Range gives a yaw from -80 to 79. The crash position below is
			// recorded even with no lives left, and Flipcar aims 30 units past its z.
			if(Mylife>0)
			{
				Mylife-=1;      //自己的生命减1下
				soundControl.m_soundCountrol.playCarHurtSound();
				Isimpact=true;      //标识车体已处于被撞击记过
				_flipYaw=UnityEngine.Random.Range(-80,80);
				
			}
			temporarypos=transform.position;  //记录当前的临时位置
		}
		// Spawn-area tags sit outside the chain above, so they are checked for every contact.
		if(other.collider.tag=="leftArea")
		{
			producedAICar.getInstance().isNewleftCar=true;
			producedAICar.getInstance().newCars(); //重新位置发射
		}
		if(other.collider.tag=="rightArea")
		{
			producedAICar.getInstance().isNewRightCar=true;
			producedAICar.getInstance().newCars(); //重新位置发射
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.collider.tag=="leftArea")  //如果碰左侧发射器触发区
		{
			Destroy(other.collider.gameObject);   //删除发射器体
		}
		if(other.collider.tag=="rightArea")
		{
			Destroy(other.collider.gameObject);
		}
	}



	void OnCollisionEnter(Collision collision) 
	{
		print("................");
	}



	void Deadjudge()  //判断玩家还是否存活
	{
		// Dead when lives are zero or both tanks are exactly zero.
		if(Mylife==0||(masteroilvalueFORUI==0&&auxiliaryoilvalueFORUI==0))
		{
				soundControl.m_soundCountrol.closedCarWaitSound();
				soundControl.m_soundCountrol.closedCarSpeedUpSound();
				// A crash position already recorded in OnTriggerEnter is kept; only an unset zero
				// vector is replaced.
				if(temporarypos==Vector3.zero)
				{
					temporarypos=transform.position;
				}
			Isdead=true;
			// Runs on every GameStart call while the condition holds, not just once.
			UImanger.myuimanger.OverTipsUIShow();
		}
		if(Isimpact)  //如果已被碰撞过
		{
			// A new Flipcar starts on every call while Isimpact is set, so several run at once and
			// all advance the shared flipTime.
			StartCoroutine(this.Flipcar());
		}
	}
	[HideInInspector]
	public bool isboth=false;  //持续出现3秒，由Ai控制器发送消息触发
	IEnumerator Flipcar()   //汽车爆炸
	{
		soundControl.m_soundCountrol.closedCarWaitSound();
		soundControl.m_soundCountrol.closedCarSpeedUpSound();
		SendMessage("CarFlash",true);   //向自身发送闪烁消息（在ai 的CarControl中接收）
		flipTime+=Time.deltaTime;
		// The spin completes when flipTime reaches 0.5 (t = 2*flipTime).
		_Carbody.localEulerAngles=Vector3.Lerp(Vector3.zero,new Vector3(0,_flipYaw+360,0),2*flipTime);  //绕Y轴旋转360度，涉及到旋转
		// Each coroutine moves the car only once before waiting, toward 30 units past the crash z
		// and back to x = 0.
		float wantpos_z=Mathf.SmoothStep(transform.position.z,temporarypos.z+30,0.25f*flipTime);   //z轴立即发生改变
		float wantpos_x=Mathf.SmoothStep(transform.position.x,0,0.50f*flipTime);  //x轴0.2s内发生改变
		transform.position=new Vector3(wantpos_x,transform.position.y,wantpos_z);   //设置位置
		yield return new WaitForSeconds(1.5f);   //1.5s延时
		// Only the first coroutine to wake finds Isimpact set and resets the rotation; later ones
		// still zero the body position, crash position and flipTime.
		if(Isimpact)  //如果已经被撞击(在延时中，碰撞状态已经失效)
		{
			_Carbody.localEulerAngles=Vector3.zero; //使车体为0°
			Isimpact=false;  
		}
		_Carbody.transform.localPosition=Vector3.zero;  //设置本体位置为原点（因为之前设置了z轴的位置变化）
		temporarypos=Vector3.zero;
		flipTime=0f;
	}

	void judgebackwards()  //判断车体是否位于李美序路面
	{
		// On the left half, 100 points per second of frame time go to both the UI counter and
		// runscore; the right half resets only the UI counter.
		if(transform.position.x<0)   //已经到宝石路面
		{
			temporaryscoreforUI+=100*Time.deltaTime;  //1秒涨100分
			isbackward=true;
		}
		else   //还没到宝石路面
		{
			temporaryscoreforUI=0;
			isbackward=false;
		}
		if(temporaryscoreforUI!=0)   //是否位于宝石路面
		{
			runscore+=Time.deltaTime*100;  //跑分记录，记录当前场次内累积分数，在菜单面板上会显示这个分数
		}
	}

	void addtionscore()
	{
			RaycastHit outInfo;
			// Casts 3.8 units to the car's right or, if that misses, 2.5 units to its left, from 1
			// unit up; outInfo holds whichever ray hit.
			if ((Physics.Raycast(this.transform.position + this.transform.TransformDirection(Vector3.up*1), this.transform.TransformDirection(Vector3.right), out outInfo, 3.8f) || Physics.Raycast(this.transform.position + this.transform.TransformDirection(Vector3.up*1), this.transform.TransformDirection(Vector3.left),out outInfo, 2.5f)))
			{
				// A hit on anything else, or on an AI car 3 or more units away, leaves nearcar as
				// it was.
				if (outInfo.collider.transform.tag == "AI"&&outInfo.distance<3)
			{
					nearcar = outInfo.collider.transform.root.gameObject;
			}
			}
			else
			{
				nearcar = null;
			}
			if (nearcar != null&&nearcar.name!=previouscarname)  //检测到玩家附近的车辆射线并且与前一个车辆不同时，躲避数加1
			{
				// Names are compared, not objects, so two cars sharing a name in a row count once.
				_dangerousCargold+=1;
				UImanger.myuimanger.DangerousCAR(); //每躲过一个车辆会加分
				
				previouscarname=nearcar.name;  //记录最近车辆
			}
			if(transform.position.x>8||transform.position.x<-8)  //如果玩家处于两侧的范围内，那么会增加油耗
			{
				leftorrightfactor=3;
			}
			else
			{
				leftorrightfactor=1;
			}

	}


	float oiltime(float num)  //油箱容量计算（分量不同时，计算的油量时间会不同）
	{
		// e.g. capacity 1.0 gives a level of 0.1, a tenth of the 0..1 range.
		return num/10;
	}



    void carPositionX()  //根据汽车的位置判断车道
    {
       // x in (-5, 0) is lane 1, (-10, -5) lane 2, above 0 lane 3; exactly 0 or -5 keeps the
       // previous lane, e.g. x = -6 gives 2.
       if(transform.position.x<0)
        {
           if(transform.position.x>-5)
            {
                carRoad= 1;
                return;
            }
        }
       if(transform.position.x<-5)
        {
            if(transform.position.x>-10)
            {
                carRoad=2;
                return;
            }
        }
       if(transform.position.x>0)
        {
            carRoad=3;
        }
    }
    public int getCarRoad()
    {
        return carRoad;
    }

/*存储主要数据*/
	public void SaveDate()  
	{
		// The casts truncate, so 1234.9 is stored as 1234.
		informationsave.MyinformationSave.SaveDistance((int)runedDisntance);   //存储距离
		informationsave.MyinformationSave.SaveScore_onematch ((int)runscore);   //存储分数
		informationsave.MyinformationSave.SaveAvoidTime((int)_dangerousCargold);   //存储躲避障碍时间
		gameOverData.mygameoverdate.initGameOverUI();   //初始化要显示的UI
	}

	public string calculateTime()  //计算时间
	{
		// Carries at most one minute per call; e.g. 0 hours, 1 minute and 5.4 seconds give
		// "0'1'5.4".
		if (gametime>=60)  //如果单圈已经运行超过60秒
		{
			minute++;  //分钟数加1
			gametime-=60;   //单核时间减去60秒，余下的计入下一核的时间
			if (minute>=60) {hour++; minute=0;}  //满60分钟，小时数加1
            Resources.UnloadUnusedAssets();
		}
		return hour+"'"+minute+"'"+gametime.ToString ("f1");

	}
	public void Resettime()  //重置时间
	{
		// Leaves gametime and _shijian as they are.
		second=0f;
		minute=0f;
		hour=0f;
		_maxspeed=maxspeed;
		_minspeed=minspeed;
	}

	public int specialCount=1;	//开始第一次是3000m，后面逐渐增加
	private void Bothpolicecar()
	{
		// The first event needs 3000 and isboth false; event n after that fires at 3000 +
		// (n-1)*500, so 3500, then 4000, and raising specialCount makes each fire once.
		if (specialCount==1)
		{
			if (runedDisntance>=3000&&!isboth)
			{
				producedAICar.getInstance().startSpecialTime(specialCount); //出现3秒的特殊车辆
				isboth=true;
				specialCount++;  //警车出现的次数增加
			}
		}
		else 
		{
			if (specialCount%2==1) //奇数次
			{
				if (runedDisntance>=3000+(specialCount-1)*500)
				{
					producedAICar.getInstance().startSpecialTime(specialCount);
					specialCount++;
				}
			}
			else if(specialCount%2==0)  //偶数次
			{
				if(runedDisntance>=3000+(specialCount-1)*500)
				{
					producedAICar.getInstance().startSpecialTime(specialCount);
					specialCount++;
				}
			}
		}
	}
    public void RayAccEvent()  //检测车的前后左右车辆，一旦检测到，必然发生加速
    {
		// While no side car is locked on, the boost decays by 0.5 per call and new side rays are
		// cast.
		if(!isacc)
		{
			if(acorssAccScale>0)
			{
				acorssAccScale -= 0.5f;
			}
			else
			{
				acorssAccScale=0;
			}
			Debug.DrawRay(this.transform.position+this.transform.TransformDirection(Vector3.up*1), Vector3.right*2);

			RaycastHit outInfo;
			// World right and left are used here, unlike the car-relative rays in addtionscore;
			// the left ray is cast only when the right one hits nothing.
			if(Physics.Raycast(this.transform.position+this.transform.TransformDirection(Vector3.up*1), Vector3.right, out outInfo, 2.5f))
			{
				if(outInfo.collider.tag == "AI")
				{
					this.isacc=true;
					this.isTAI = true;
					this.acctimes = 0;
				}
			}
			else
			{
				if (Physics.Raycast(this.transform.position + this.transform.TransformDirection(Vector3.up * 1),Vector3.left, out outInfo, 2.5f))
				{
					if(outInfo.collider.tag == "AI")
					{
						this.isacc=true;
						this.isTAI = true;
						this.acctimes = 0;
					}
				}
			}
		}

        if (isTAI)
        {
            this.acctimes += Time.deltaTime;
            // Up to 0.4 s the boost ramps as Lerp(0, 75, t), topping out at 30, and the body
            // slides forward toward 1.5.
            if (this.acctimes <= 0.4f)
            {
				this.acorssAccScale = Mathf.Lerp(0, 75, this.acctimes);
				this._Carbody.localPosition = new Vector3(0,0.0f,Mathf.Lerp(this._Carbody.transform.localPosition.z,1.5f,this.acctimes * 2.5f));  //控制z值
				this._effect_n2o.SetActive(true);
				this._effect_speedline.SetActive(true);
            }
			else if(this.acctimes>0.4f&&this.acctimes<=1.6f)
			{
				// From 0.4 to 1.6 s isacc is cleared, so later calls decay the boost and may lock
				// onto a new car, resetting the timer, while the body eases back to 0.
				isacc=false;
				
                _Carbody.transform.localPosition = new Vector3(0, 0.0f, Mathf.Lerp(this._Carbody.transform.localPosition.z,0f,(this.acctimes - 0.4f)*0.1f));
				this._effect_n2o.SetActive(false);
				this._effect_speedline.SetActive(false);
			}
			else
			{
				// After 1.6 s the phases stop until a ray hits an AI car again.
				isTAI=false;
				acctimes=0;
				isacc=false;
			}
        }
    }
    void PeopleEvent()
    {}
	/// <summary>
	/// isacc blocks new rays and the release slowdown, acorssAccScale adds to the forward step in
	/// Run, and isTAI with acctimes drives the timed phases.
	/// </summary>
	private bool isacc = false;
	private float acctimes = 0;
	private  float acorssAccScale=0;
	private bool isTAI=false;
    public void AcrossACCReset()
    {
        // isTAI is left as is, so a boost in progress restarts its phases from zero on the next
        // RayAccEvent.
        isacc = false;
        acctimes = 0f;
        acorssAccScale = 0f;
    }
}
