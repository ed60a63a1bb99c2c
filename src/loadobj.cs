/*
 * Runs the menu, car-selection, in-game and quit flow of a car game through one instance that
 * other scripts reach via myloadobj. Start launches resetsence, which instantiates the objs
 * prefabs one per frame while filling the pp bar and then sets the static IsresetSuccess flag.
 * After that flag is set, Update fades out the loading panel, eases this object toward the chosen
 * car and handles any pending reset. Selection moves carindex over cars and refreshes the
 * UISelectCar panel from informationsave. SelctCarToPlay and GameOverToMain switch between the
 * showroom row and a single playable car.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class loadobj : MonoBehaviour {
	public UISlider pp;
	public static bool IsresetSuccess;
	public Transform[] objs=new Transform[6];
	/// <summary>
	/// Panels are addressed by fixed index: 1 loading, 2 main menu, 3 car selection (UISelectCar),
	/// 0 in play, 4 after a run, 5 quit countdown, and 6 blocks Escape; the Inspector list must
	/// hold every index used.
	/// </summary>
	public UIPanel[] PanelArr=new UIPanel[3];
	public Transform selectCar;
	public static Transform _finalycar;
	/// <summary>
	/// Index into cars, kept within 0..4 by PreviouCar and NextCar; it also picks the camera target
	/// x and the unlock price.
	/// </summary>
	public int carindex=0;
	public Transform _maincamera;
	public Transform _cameracenter;
	public	Transform[] cars=new Transform[5];
	/// <summary>
	/// Lives bought this session: starts at 1, capped at 5 by buyLife, and set back to 1 by the
	/// reset methods.
	/// </summary>
	public int CarLife=1;
	/// <summary>
	/// Set by GameOverToMain and consumed once by resetDate on the next Update.
	/// </summary>
	public bool isreset;
	void Start()
	{
		// Stored first so other scripts can reach this instance through myloadobj.
		myloadobj=this;
		isquit=false;
		StartCoroutine(resetsence());
		logLanguage();
		// -1 is SleepTimeout.NeverSleep, so the screen stays on.
		Screen.sleepTimeout=-1;
		UseAndroidMethod.DisplayInterstitial();
		UseAndroidMethod.DisPlayBannerWithPosition(80,1);
	}
	void logLanguage(){
		Debug.Log(Application.systemLanguage);
	}
	void Update()
	{
				// Nothing in this class clears IsresetSuccess, so after loading this block runs on
				// each Update; SelectCar_UI relies on that to keep easing, and resetDate acts only
				// when isreset is set.
				if (IsresetSuccess) {
						if (_maincamera == null) {
								// Instantiate names copies with a "(Clone)" suffix, so this finds
								// the camera created from one of the objs prefabs.
								_maincamera = GameObject.Find ("Main Camera(Clone)").transform;
						}
			PanelArr[1].GetComponent<TweenAlpha>().Play();
			EventDelegate.Add(PanelArr[1].GetComponent<TweenAlpha>().onFinished,stoploadui);
			PanelArr[2].gameObject.SetActive(true);
						SelectCar_UI ();
			resetDate();
				}
		// Escape is ignored while panel 6 is active. A second press during the quit countdown
		// returns from Update at once, so myGameQuit skips that frame.
		if (Input.GetKeyUp(KeyCode.Escape) && !PanelArr[6].gameObject.activeSelf)
		{
			if(isquit)
			{
				return;
			}
			tips_oao.SetActive(true);
			UseAndroidMethod.DisplayInterstitial();
			isquit=true;
			// GamePause toggles isPause, so this freezes time only if the game was running;
			// timeScale 0 is why myGameQuit counts with unscaled time.
			GamePause();
			print("esc =========================");
		}
		// The countdown advances each frame until canclequit clears isquit.
		if (isquit)
		{
			myGameQuit();
		}
	}

	/// <summary>
	/// Yielding an instantiated object resumes the coroutine on the next frame, so one prefab is
	/// created per frame. The bar shows (a+1)/Length: with six prefabs it reads 1/6, 2/6 … 1.
	/// </summary>
	IEnumerator  resetsence()
	{
		 
		for (int a = 0; a < objs.Length; a++) {
			pp.value = (a+1f) / objs.Length;
						// The flag is set just before the final Instantiate, in the same coroutine
						// step, so by the next Update every prefab, including the camera Update
						// looks up, exists.
						if (a >= objs.Length - 1) {
								IsresetSuccess = true;
						}
				yield return Instantiate (objs [a]);
				}
		soundControl.m_soundCountrol.playMenuBackgroundSound();
		if(httptest.m_httptest.mystring.Length>=19)
			httptest.m_httptest.VerSionControl();
		
      }
	private float time_quit = 0f;
	public UnityEngine.Material UItex; 

	/// <summary>
	/// Eases this object toward x = 8 * carindex at height 50, matching the 8-unit spacing of the
	/// car row. Lerp covers a share of the remaining distance each frame: at 60 fps with index 2
	/// (target 16) starting at x 0, the first frame moves to about 0.53. Any other index leaves the
	/// position unchanged.
	/// </summary>
	private void SelectCar_UI(){
				switch (carindex) {
						case 0:
								transform.position = Vector3.Lerp (transform.position, new Vector3 (0, 50, 0), 2f * Time.deltaTime);
								break;
						case 1:
								transform.position = Vector3.Lerp (transform.position, new Vector3 (8, 50, 0), 2f * Time.deltaTime);
								break;
						case 2:
								transform.position = Vector3.Lerp (transform.position, new Vector3 (16, 50, 0), 2f * Time.deltaTime);
								break;
						case 3:
								transform.position = Vector3.Lerp (transform.position, new Vector3 (24, 50, 0), 2f * Time.deltaTime);
								break;
						case 4:
								transform.position = Vector3.Lerp (transform.position, new Vector3 (32, 50, 0), 2f * Time.deltaTime);
								break;
						}
				}
	/*
		<summary>
			缩放  车辆
		</summary>
	*/
	public void scaleCar(float scale){
				// Lines the cars up 8 units apart along x in one showroom pose, all at the given
				// scale.
				for (int a=0; a< cars.Length; a++) {
						cars [a].position = new Vector3 (8*a, 49.58f, 8);
						cars [a].localEulerAngles = new Vector3 (6.34f, -130.37f, 7.6f);
						cars [a].localScale = new Vector3 (scale, scale, scale);
				}
		}

	#region 选择车辆界面
	//按开始
	public void Button_Main_Gamestart(){
		// Opens selection for the current car: a car whose Car_isbuyindex entry is 1 shows as
		// unlocked, and any other value shows it as locked by index.
		PanelArr[3].gameObject.SetActive(true);
				PanelArr[2].GetComponent<TweenAlpha>().PlayForward();
				if (informationsave.MyinformationSave.Car_isbuyindex[carindex] == 1) {
						PanelArr[3].GetComponent<UISelectCar>().unlockCar();
				}else{
						PanelArr[3].GetComponent<UISelectCar>().lockCar(carindex);
				}
				PanelArr[3].GetComponent<UISelectCar>().refreshHeart(cars[carindex].GetComponent<CarControl>().Mylife);
				PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
				PanelArr[3].GetComponent<UISelectCar>().refreshCarData(cars[carindex],carindex);
				scaleCar(1);
	}
	//上一个
	public void PreviouCar(){
				// carindex stops at 0, yet the view is still refreshed when it does not move.
				if (carindex > 0)
			carindex--;
					gameObject.GetComponent<SpinWithMouse>().speed = 0;
				if(informationsave.MyinformationSave.Car_isbuyindex[carindex]==1)
				{
						PanelArr[3].GetComponent<UISelectCar>().unlockCar();
				}else{
						PanelArr[3].GetComponent<UISelectCar>().lockCar(carindex);
				}
				PanelArr[3].GetComponent<UISelectCar>().refreshHeart(cars[carindex].GetComponent<CarControl>().Mylife);
				PanelArr[3].GetComponent<UISelectCar>().refreshCarData(cars[carindex],carindex);
				// Puts the shown car back into the showroom pose.
				cars[carindex].localEulerAngles = new Vector3 (6.34f, -130.37f, 7.6f);
	}
	//下一个 
	public void NextCar(){
				// The bound 4 matches the five cars and the cases in SelectCar_UI, resetCarpos and
				// Button_UnlockCar.
				if (carindex < 4)
						carindex++;
				gameObject.GetComponent<SpinWithMouse>().speed = 0;
				if(informationsave.MyinformationSave.Car_isbuyindex[carindex]==1)
				{
						PanelArr[3].GetComponent<UISelectCar>().unlockCar();
				}else{
						PanelArr[3].GetComponent<UISelectCar>().lockCar(carindex);
				}
				PanelArr[3].GetComponent<UISelectCar>().refreshHeart(cars[carindex].GetComponent<CarControl>().Mylife);
				PanelArr[3].GetComponent<UISelectCar>().refreshCarData(cars[carindex],carindex);
				cars[carindex].localEulerAngles = new Vector3 (6.34f, -130.37f, 7.6f);
	}
	//开始按钮
	public void SelctCarToPlay(){
		// selectCar is set here and read later by buyrevive, SaveDate and PLayUIToOverUI, so those
		// need a game started through this method.
		PanelArr[0].gameObject.SetActive (true);
				PanelArr[0].alpha=1;
		PanelArr[3].gameObject.SetActive(false);
				selectCar=cars[carindex];
				for(int a=0;a<cars.Length;a++){
						// The other cars are hidden with Mylife back to 1, which drops lives
						// bought for them; the chosen car moves to the origin with its collider
						// on.
						if (a != carindex) {
								cars [a].GetComponent<CarControl> ().Mylife = 1;
								cars[a].gameObject.SetActive (false);
						} else {
								cars [a].transform.position = Vector3.zero;
								cars[a].localEulerAngles=Vector3.zero;
								cars [a].GetComponent<BoxCollider> ().enabled = true;
								cars [a].transform.localScale = Vector3.one;
						}
			}
				informationsave.MyinformationSave.isGameStart=true;
				_maincamera.GetComponent<Camera>().enabled=true;
		// AI traffic starts only after isGameStart and the camera are set.
		producedAICar.getInstance().startGame();
	}
	public void GameOverToMain(){
			// Returns to the selection panel. isreset makes the next Update run resetDate, and
			// selectCar becomes null until the next game.
			_maincamera.GetComponent<Camera>().enabled=false;
			informationsave.MyinformationSave.isGameStart=false;
			PanelArr[4].gameObject.SetActive(false);
			PanelArr[0].alpha=0;
			PanelArr[3].gameObject.SetActive(true);
			PanelArr[5].gameObject.SetActive(false);
			isreset=true;
				selectCar = null;
				for(int a=0;a<cars.Length;a++){
					cars[a].gameObject.SetActive(true);
					// Colliders stay off in the showroom row and are on only for the car being
					// driven.
					cars[a].GetComponent<BoxCollider>().enabled=false;
				}
				cars [carindex].gameObject.GetComponent<CarControl> ().AcrossACCReset();
	}
	public void buyLife(){
				// Needs fewer than 5 lives, an unlocked car and at least 1000 money. With CarLife
				// 1 and 3500 money, three purchases leave CarLife 4 and 500 money, and a fourth is
				// refused for lack of money.
				if(CarLife < 5 && informationsave.MyinformationSave.Car_isbuyindex[carindex]==1 && informationsave.MyinformationSave.LoadMoney()>=1000)
				{
						CarLife++;
						informationsave.MyinformationSave.SaveMoney(-1000);
						PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
						// Every car gets the life, so browsing shows the same count; the fixed
						// bound of 5 requires cars to have five entries.
						for(int a=0;a<5;a++)
						{
								cars[a].GetComponent<CarControl>().Mylife++;
						}
						PanelArr[3].GetComponent<UISelectCar>().refreshHeart(cars[carindex].GetComponent<CarControl>().Mylife);
				}
	}
	public void buyrevive(){
				// A revive costs 5000; with less money, UImanger shows its no-money message
				// instead.
				if (informationsave.MyinformationSave.LoadMoney() >= 5000) {
						informationsave.MyinformationSave.SaveMoney(-5000);
						selectCar.GetComponent<CarControl> ().Isbuylife = true;
				} else {
						UImanger.myuimanger.Nomoney();
				}
	}
	public void PLayUIToOverUI(){
		// Saves through the driven car, so selectCar must still be set.
		SaveDate();
		PanelArr[0].gameObject.SetActive( false);
		PanelArr[4].gameObject.SetActive( true);

		cars[carindex].gameObject.GetComponent<CarControl>().AcrossACCReset();
	}
	/// <summary>
	/// Returns one car to a fresh-run state by clearing counters, timers and effects and setting
	/// lives to 1, reapplies its model stats and puts it back in its row slot. The panel then
	/// refreshes from carindex's car, not from a.
	/// </summary>
	private void resetCarpos(int a)
	{
				Debug.Log ("resetCarPos");
				UImanger._isDisplayInterstitial = false;
		CarLife=1;
				producedAICar.getInstance().endingSpecialTime();
				cars[a].GetComponent<CarControl>()._Carbody.localPosition=Vector3.zero;
				cars[a].GetComponent<CarControl>().Resettime();
				cars[a].GetComponent<CarControl>().isboth=false;
				cars[a].GetComponent<CarControl>().Mylife=1;
				cars[a].GetComponent<CarControl>().Isdead=false;
				cars[a].GetComponent<CarControl>()._shijian=0;
				cars[a].GetComponent<CarControl>().timeforUI=0;
				cars[a].GetComponent<CarControl>().gametime=0;
				cars[a].GetComponent<CarControl>().olisetup();
				cars[a].GetComponent<CarControl>().runedDisntance = 0;
				cars[a].GetComponent<CarControl>()._speedup_times=1;
				cars[a].GetComponent<CarControl>()._effect_n2o.SetActive(false);
				cars[a].GetComponent<CarControl>()._effect_speedline.SetActive(false);
				cars[a].GetComponent<CarControl>().temporarypos=Vector3.zero;
				cars[a].GetComponent<CarControl>().runscore=0;
				cars[a].GetComponent<CarControl>().temporaryscoreforUI=0;
				cars[a].GetComponent<CarControl>()._dangerousCargold=0;
				cars[a].GetComponent<CarControl>().isboth=false;
				cars[a].GetComponent<CarControl>().specialCount=1;
				cars[a].GetComponent<CarControl>().currentspeedscale=0f;
				// Fuel box counts and speed-scale range grow with the index: index 0 gets 2/4
				// boxes and 0.52–1.32, index 4 gets 9/9 and 0.83–1.58.
				switch(a)
				{
				case 0:cars[0].GetComponent<CarControl>().master_oilboxnum=2;cars[0].GetComponent<CarControl>().auxiliary_oilboxnum=4;
						cars[0].GetComponent<CarControl> ().maxSpeedscale = 1.32f;
						cars[0].GetComponent<CarControl> ().minSpeedScale = 0.52f;
						break;
				case 1:cars[1].GetComponent<CarControl>().master_oilboxnum=3;cars[1].GetComponent<CarControl>().auxiliary_oilboxnum=5;
						cars[1].GetComponent<CarControl> ().maxSpeedscale = 1.385f;
						cars[1].GetComponent<CarControl> ().minSpeedScale = 0.585f;
						break;
				case 2:cars[2].GetComponent<CarControl>().master_oilboxnum=5;cars[2].GetComponent<CarControl>().auxiliary_oilboxnum=6;
						cars[2].GetComponent<CarControl> ().maxSpeedscale = 1.40f;
						cars[2].GetComponent<CarControl> ().minSpeedScale = 0.72f;
						break;
				case 3:cars[3].GetComponent<CarControl>().master_oilboxnum=7;cars[3].GetComponent<CarControl>().auxiliary_oilboxnum=7;
						cars[3].GetComponent<CarControl> ().maxSpeedscale = 1.53f;
						cars[3].GetComponent<CarControl> ().minSpeedScale = 0.785f;
						break;
				case 4:cars[4].GetComponent<CarControl>().master_oilboxnum=9;cars[4].GetComponent<CarControl>().auxiliary_oilboxnum=9;
						cars[4].GetComponent<CarControl> ().maxSpeedscale = 1.58f;
						cars[4].GetComponent<CarControl> ().minSpeedScale = 0.83f;
						break;
				}
				// Same slot formula as scaleCar: car 3 goes to (24, 49.58, 8).
				cars [a].position = new Vector3 (8 * a, 49.58f, 8);
				cars [a].localEulerAngles = new Vector3 (6.34f, -130.37f, 7.6f);
				cars[a].localScale=Vector3.one;
				Transform[] _allchild=cars[a].GetComponentsInChildren<Transform>();
				foreach(Transform _child in _allchild){
						if(_child.tag=="Carbody"){
						}
				}
				PanelArr[3].GetComponent<UISelectCar>().refreshHeart(cars[carindex].GetComponent<CarControl>().Mylife);
				PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
		}
	/// <summary>
	/// Applies the resetCarpos reset to every car and also zeroes the rotation of each child tagged
	/// Carbody; unlike resetCarpos, it does not touch _Carbody's local position.
	/// </summary>
	private void ResetCarPosition()
	{
		Debug.Log ("ResetCarPosition");
		UImanger._isDisplayInterstitial = false;
		CarLife = 1;
		producedAICar.getInstance().endingSpecialTime();
		for(int a=0;a<cars.Length;a++)
		{
			cars[a].GetComponent<CarControl>().Resettime();
			cars[a].GetComponent<CarControl>().isboth=false;
			cars[a].GetComponent<CarControl>().Mylife=1;
			cars[a].GetComponent<CarControl>().Isdead=false;
			cars[a].GetComponent<CarControl>()._shijian=0;
			cars[a].GetComponent<CarControl>().timeforUI=0;
			cars[a].GetComponent<CarControl>().gametime=0;
			cars[a].GetComponent<CarControl>().olisetup();
			cars[a].GetComponent<CarControl>().runedDisntance = 0;
			cars[a].GetComponent<CarControl>()._speedup_times=1;
			cars[a].GetComponent<CarControl>()._effect_n2o.SetActive(false);
			cars[a].GetComponent<CarControl>()._effect_speedline.SetActive(false);
			cars[a].GetComponent<CarControl>().temporarypos=Vector3.zero;
			cars[a].GetComponent<CarControl>().runscore=0;
			cars[a].GetComponent<CarControl>().temporaryscoreforUI=0;
			cars[a].GetComponent<CarControl>()._dangerousCargold=0;
			cars[a].GetComponent<CarControl>().isboth=false;
			cars[a].GetComponent<CarControl>().specialCount=1;
			cars[a].GetComponent<CarControl>().currentspeedscale=0f;
						switch(a)
						{
						case 0:cars[0].GetComponent<CarControl>().master_oilboxnum=2;cars[0].GetComponent<CarControl>().auxiliary_oilboxnum=4;
								cars[0].GetComponent<CarControl> ().maxSpeedscale = 1.32f;
								cars[0].GetComponent<CarControl> ().minSpeedScale = 0.52f;
								break;
						case 1:cars[1].GetComponent<CarControl>().master_oilboxnum=3;cars[1].GetComponent<CarControl>().auxiliary_oilboxnum=5;
								cars[1].GetComponent<CarControl> ().maxSpeedscale = 1.385f;
								cars[1].GetComponent<CarControl> ().minSpeedScale = 0.585f;
								break;
						case 2:cars[2].GetComponent<CarControl>().master_oilboxnum=5;cars[2].GetComponent<CarControl>().auxiliary_oilboxnum=6;
								cars[2].GetComponent<CarControl> ().maxSpeedscale = 1.40f;
								cars[2].GetComponent<CarControl> ().minSpeedScale = 0.72f;
								break;
						case 3:cars[3].GetComponent<CarControl>().master_oilboxnum=7;cars[3].GetComponent<CarControl>().auxiliary_oilboxnum=7;
								cars[3].GetComponent<CarControl> ().maxSpeedscale = 1.53f;
								cars[3].GetComponent<CarControl> ().minSpeedScale = 0.785f;
								break;
			case 4:cars[4].GetComponent<CarControl>().master_oilboxnum=9;cars[4].GetComponent<CarControl>().auxiliary_oilboxnum=9;
								cars[4].GetComponent<CarControl> ().maxSpeedscale = 1.58f;
								cars[4].GetComponent<CarControl> ().minSpeedScale = 0.83f;
								break;
					}
					cars [a].position = new Vector3 (8 * a, 49.58f, 8);
					cars [a].localEulerAngles = new Vector3 (6.34f, -130.37f, 7.6f);
					cars[a].localScale=Vector3.one;
					Transform[] _allchild=cars[a].GetComponentsInChildren<Transform>();
					foreach(Transform _child in _allchild){
							if(_child.tag=="Carbody"){
									_child.transform.localEulerAngles=Vector3.zero;
							}
					}
				PanelArr[3].GetComponent<UISelectCar>().refreshHeart(cars[carindex].GetComponent<CarControl>().Mylife);
				PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
		}
	
	}
	/// <summary>
	/// Consumes isreset once, destroying AI cars before resetting the chosen car and the road;
	/// clearing the flag keeps later frames from repeating this.
	/// </summary>
	void resetDate()
	{
		if(isreset)
		{
				producedAICar.getInstance().destroyAll();
				resetCarpos(carindex);
			roadcreate.myroadcreate.ResetRoadPosition();
			isreset=false;
		}
	}
	public void GamePause()
	{
		// Pausing also stops the car sounds, while resuming only restores timeScale to 1.
		informationsave.MyinformationSave.isPause=!informationsave.MyinformationSave.isPause;
		if (informationsave.MyinformationSave.isPause == true) {
						UseAndroidMethod.DisplayInterstitial();
						Time.timeScale = 0;
						print ("pause");
						soundControl.m_soundCountrol.closedCarWaitSound ();
						soundControl.m_soundCountrol.closedCarSpeedUpSound ();
				} else if (informationsave.MyinformationSave.isPause == false) {
						print ("start");
						Time.timeScale = 1.0f;
				}
	}
	public void SwitchCamera()
	{
		informationsave.MyinformationSave.isSwitchCamera=!informationsave.MyinformationSave.isSwitchCamera;
	}
	public void SaveDate()
	{
		selectCar.GetComponent<CarControl>().SaveDate();
	}
	public void AdmobScreen()
	{
		UseAndroidMethod.DisplayInterstitial();
	}
		public void RateEvent()
	{
		UseAndroidMethod.Rate();
	}
	public void Share()
	{
		UseAndroidMethod.Share();
	}
	#endregion
	#region Button_SelectCar
	//从选择车辆界面返回主界面
	public void Button_SelectCar_Back(){
		PanelArr[3].gameObject.SetActive (false);
		PanelArr[2].GetComponent<TweenAlpha>().PlayReverse();
	}
	public void Button_SelectCar_Share(){
		PanelArr[3].gameObject.SetActive (false);
		PanelArr[2].GetComponent<TweenAlpha>().PlayReverse();
	}
	public void Button_SelectCar_Gold(){
		// Adds 100000 money with no check and refreshes the gold label.
		informationsave.MyinformationSave.SaveMoney(100000);
		PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
	}

	/// <summary>
	/// The price rises with the index, from 1000 to 1000000. If money is short nothing happens and
	/// no message is shown, unlike buyrevive.
	/// </summary>
	public void Button_UnlockCar(){
				int _unlockMoney = 0;
				switch(carindex){//车辆索引
				case 0:_unlockMoney = 1000;break;
				case 1:_unlockMoney = 20000;break;
				case 2:_unlockMoney = 100000;break;
				case 3:_unlockMoney = 300000;break;
				case 4:_unlockMoney = 1000000;break;
				}
				if (informationsave.MyinformationSave.LoadMoney () >= _unlockMoney) {
						informationsave.MyinformationSave.SaveMoney (-_unlockMoney);
						informationsave.MyinformationSave.buy (carindex,_unlockMoney);
						PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
						PanelArr[3].GetComponent<UISelectCar>().unlockCar();
				}
		}
			public void ADS_buygold(){
				// Adds 3000 money without refreshing the gold label.
				informationsave.MyinformationSave.SaveMoney(3000);
	}
	#endregion
	#region Tips_OAO
	public GameObject tips_oao;
	public bool isquit;
		public void Tips_OAO_Switch()
	{
		tips_oao.SetActive(!tips_oao.activeSelf);
	}
	public void OpenUrl_OAO()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.oao");
	}

	void myGameQuit()
	{

		// Unscaled time keeps counting while timeScale is 0. Counting down from 3 s, a time_quit
		// of 1.4 gives timeLeft 1.6, shown as "2"; the quit button stays grey and disabled until 3
		// s have passed.
		time_quit+=Time.unscaledDeltaTime;
		PanelArr[5].gameObject.SetActive (true);
		float timeLeft=Mathf.Clamp(3-time_quit,0,3);
		UImanger.myuimanger._num.text=timeLeft.ToString("f0");
		if(timeLeft>0){
			UImanger.myuimanger.quitButton.GetComponentInChildren<UISprite>().color=new Color(0.23f,0.23f,0.23f,1);
			UImanger.myuimanger.quitButton.GetComponent<BoxCollider>().enabled=false;
		}else if(timeLeft<=0)
		{
			UImanger.myuimanger.quitButton.GetComponentInChildren<UISprite>().color=Color.white;
			UImanger.myuimanger._num.text=null;
			UImanger.myuimanger.quitButton.GetComponent<BoxCollider>().enabled=true;
		}
		
		
	}
	public void quit()
	{
		Application.Quit();
	}
	/// <summary>
	/// Undoes the Escape path: it resumes time, restarts the countdown, sets isPause false directly
	/// rather than toggling, clears isquit and hides panel 5.
	/// </summary>
	public void canclequit()
	{
		Time.timeScale=1;
		time_quit=0;
		print(time_quit);
		informationsave.MyinformationSave.isPause = false;
		isquit=false;
		PanelArr[5].gameObject.SetActive (false);
	}
	#endregion
	
	/// <summary>
	/// Hides the loading panel once its fade ends, through the delegate added in Update.
	/// </summary>
	private void stoploadui()
	{
		PanelArr [1].gameObject.SetActive(false);

	}
	public static loadobj myloadobj=null;
}
