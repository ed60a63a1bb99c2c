// Does Unity's part for the game's scripts: builds, with the stand-in's calls, the objects that
// the scripts' public fields, tags and names expect, as the game's scene and prefabs hold them.
// No game logic is here. powerEnger repeats CarControl's lane and zone code and is left out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds every object that the game scripts look up: a services object, a UI root holding seven
/// panels that loadobj.PanelArr indexes, a selection rig with five cars, and six prefabs that
/// loadobj.objs lists. Each object is made through Obj and gets its components through Add, which
/// fills null public arrays and strings as Unity's serializer would. Buttons are named after the
/// handler their click calls and are gathered in the static buttons list, where the host's Press
/// looks them up by that name. Later steps depend on earlier ones: the loadobj, http and ads
/// objects must exist before their methods are given to buttons.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Parent of every panel; the host measures positions against it, so anything more than 1000
	/// units from it in x or y counts as off the screen.
	/// </summary>
	public static Transform uiRoot;
	/// <summary>
	/// Every button made by Button, in the order made; Press uses the first one whose handler name
	/// matches and can be pressed now.
	/// </summary>
	public static List<UIButton> buttons = new List<UIButton>();

	public static void Build(string versionUrl)
	{
		// Layer names that the scripts look up; 5 goes to the UI root below, 8 to the player cars
		// and 9 to the traffic cars.
		LayerMask.names[5] = "UI";
		LayerMask.names[8] = "player";
		LayerMask.names[9] = "npc";

		GameObject services = Obj("Services", null);
		// Only the exact value "1" turns the wipe on; any other value or no value leaves the saved
		// data.
		Add<informationsave>(services).CleanData = Environment.GetEnvironmentVariable("CLEAN_DATA") == "1";
		soundControl sound = Add<soundControl>(services);
		// Each clip is given a name and a length in seconds.
		sound.menu_background = new AudioClip("menu_background", 60f);
		sound.carWait = new AudioClip("carWait", 2f);
		sound.carSpeedUp = new AudioClip("carSpeedUp", 2f);
		sound.carHurt = new AudioClip("carHurt", 1f);
		sound.getOil = new AudioClip("getOil", 1f);
		sound.systemSpeedup = new AudioClip("systemSpeedup", 1f);
		unityadsshowUI ads = Add<unityadsshowUI>(services);
		httptest http = Add<httptest>(services);
		// With GAMECENTER=off the URL points at a port that was free a moment ago and now has no
		// listener.
		http.myurl = versionUrl;

		// The UI, away from the road so that its boxes meet nothing there.
		uiRoot = Obj("UI Root", null).transform;
		uiRoot.position = new Vector3(0, -1000, 0);
		// The layer must be set before any child is made, since Obj copies the parent's layer into
		// each child.
		uiRoot.gameObject.layer = 5;
		Add<UIRoot>(uiRoot.gameObject);
		Add<UIRootEx>(uiRoot.gameObject);
		Add<screen>(uiRoot.gameObject);
		gameOverData over = Add<gameOverData>(uiRoot.gameObject);

		// The rig stands at y 50; the cars below are placed at y 49.58 beside it.
		GameObject rig = Obj("SelectRig", null);
		rig.transform.position = new Vector3(0, 50, 0);
		loadobj load = Add<loadobj>(rig);
		Add<SpinWithMouse>(rig);
		Camera selectCamera = Add<Camera>(Obj("Select Camera", rig.transform));
		GameObject preview = Obj("Preview Camera", null);
		Add<Camera>(preview);
		UIViewport viewport = Add<UIViewport>(preview);
		// The preview shows the select camera's view between two corners 2 units to each side and
		// 10 ahead of the rig.
		viewport.sourceCamera = selectCamera;
		viewport.topLeft = Obj("PreviewTopLeft", rig.transform).transform;
		viewport.topLeft.localPosition = new Vector3(-2, 2, 10);
		viewport.bottomRight = Obj("PreviewBottomRight", rig.transform).transform;
		viewport.bottomRight.localPosition = new Vector3(2, -2, 10);

		// 0 the HUD, hidden by its alpha until a race. Its UImanger is on the always active UI root:
		// out of a race it resets the HUD's tips, which it can't do from the HUD that a game over
		// switches off.
		UIPanel hud = Panel("HUD", true);
		hud.alpha = 0;
		UImanger ui = Add<UImanger>(uiRoot.gameObject);
		Transform hudT = hud.transform;
		ui._Master_oilbox = Add<UIProgressBar>(Obj("MainTank", hudT));
		ui._auxiliary_oilbox = Add<UIProgressBar>(Obj("SpareTank", hudT));
		ui._distanceShow = Label("Distance", hudT, "0");
		ui._score = Label("Score", hudT, "0");
		ui._dangerousCarjudgegold = Label("Gold", hudT, "");
		ui._gametime = Label("Clock", hudT, "");
		ui.SpeedValue = Label("Speed", hudT, "0");
		// Five life icons, each given the same sprite name.
		ui.sprite_lifes = new UISprite[5];
		for (int i = 0; i < 5; i++) ui.sprite_lifes[i] = Sprite("Life" + (i + 1), hudT, "xuanche_20s");
		ui.leftvalue_tex = new UISprite[4];
		ui.rightvalue_tex = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			// Segment i of each gauge gets sprite youxi_(i+5): i = 2 gives "youxi_7", so the four
			// segments run from youxi_5 to youxi_8.
			ui.leftvalue_tex[i] = Sprite("GaugeLeft" + (i + 1), hudT, "youxi_" + (i + 5));
			ui.rightvalue_tex[i] = Sprite("GaugeRight" + (i + 1), hudT, "youxi_" + (i + 5));
		}
		ui.pointer = Sprite("Needle", hudT, "youxi_needle").gameObject;
		// The needle's alpha tween runs from 0.6 to TweenAlpha's default of 1 over half a second,
		// and stays off until played.
		Tween<TweenAlpha>(ui.pointer, 0.5f).from = 0.6f;
		ui.redtips = Add<UITexture>(Obj("EdgeWarning", hudT));
		ui.redtips.alpha = 0;
		ui.oileffect = new GameObject[] { Sprite("FuelOK", hudT, "fuel_ok").gameObject, Sprite("FuelLow", hudT, "fuel_low").gameObject };
		// At the start only the FuelOK icon is active.
		ui.oileffect[1].SetActive(false);
		GameObject left = Obj("LeftSideTip", hudT);
		ui._backwardtips = left;
		// The side tip keeps alpha 0 until its fade is played; the UIPlayTween on the same object
		// plays every tween on it.
		FadeIn(left, 0.3f);
		Add<UIPlayTween>(left);
		ui._temporaryscore = Label("LeftSideScore", left.transform, "+ 0");
		ui.speedUptips = Label("SpeedUpTip", hudT, "Speed up!").gameObject;
		Add<UIPlayTween>(ui.speedUptips);
		// The tip starts at y -2000 and slides up to y 150 while fading in from 0 to 1 over one
		// second.
		Slide(ui.speedUptips, new Vector3(0, 150, 0), 1f);
		Tween<TweenAlpha>(ui.speedUptips, 1f).from = 0;
		ui.Nomoneytip = Tween<TweenAlpha>(Label("NoMoneyTip", hudT, "Not enough gold").gameObject, 2f);
		ui.Nomoneytip.to = 0;
		// Set to 0 so the tip is hidden until its tween, which runs from 1 down to 0 over two
		// seconds, is played.
		ui.Nomoneytip.GetComponent<UIRect>().alpha = 0;
		ui.rootobj = Obj("Popups", hudT);
		ui.goldUP = Label("GoldPopup", null, "+gold").gameObject;
		// Unlike the other tweens this one is enabled, so the popup moves as soon as it runs; from
		// is reset to zero, so it rises 60 units from wherever it is placed.
		Slide(ui.goldUP, new Vector3(0, 60, 0), 1f).enabled = true;
		ui.goldUP.GetComponent<TweenPosition>().from = Vector3.zero;
		Destroytihs popupEnd = Add<Destroytihs>(ui.goldUP);
		// When the rise ends, onFinished calls destroygameobj on the popup itself.
		ui.goldUP.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(popupEnd.destroygameobj));
		Engine.MakePrefab(ui.goldUP);
		GameObject tip = Obj("GameOverTip", hudT);
		// The game over tip slides from below the screen to its panel's origin in half a second.
		ui._overtipsUI = Slide(tip, Vector3.zero, 0.5f);
		Label("GameOverText", tip.transform, "Wrecked!");
		Button(tip.transform, load.PLayUIToOverUI);
		Button(tip.transform, load.buyrevive);
		Button(tip.transform, ads.Button_showAds_repair);
		GameObject pause = Obj("PauseMenu", hudT);
		Add<UIPanel>(pause);
		FadeIn(pause, 0.3f);
		Add<UIPlayTween>(pause);
		ui.UI_pause = pause.transform;
		Label("PauseText", pause.transform, "Paused");
		Button(pause.transform, load.AdmobScreen);
		Button(hudT, load.GamePause);
		Button(hudT, load.SwitchCamera);

		// 1 loading, 2 main menu, 3 car select, 4 results, 5 quit, 6 update notice.
		UIPanel loading = Panel("Loading", true);
		// The loading panel is active at the start; its tween fades it from 1 to 0 over one second
		// when played.
		Tween<TweenAlpha>(loading.gameObject, 1f).to = 0;
		load.pp = Add<UISlider>(Obj("LoadingBar", loading.transform));

		UIPanel menu = Panel("MainMenu", false);
		Tween<TweenAlpha>(menu.gameObject, 0.5f).to = 0;
		http.txt = Label("Version", menu.transform, "");
		Button(menu.transform, load.Button_Main_Gamestart);
		Button(menu.transform, load.RateEvent);
		Button(menu.transform, load.Share);
		Button(menu.transform, load.Tips_OAO_Switch);

		UIPanel select = Panel("CarSelect", false);
		Transform s = select.transform;
		UISelectCar car = Add<UISelectCar>(select.gameObject);
		car.star = new UISprite[5];
		for (int i = 0; i < 5; i++) car.star[i] = Sprite("Star" + (i + 1), s, "xuanche_7");
		car.level = Sprite("Level", s, "xuanche_6");
		car.labelHeart = new UILabel[] { Label("Hearts", s, ""), Label("HeartsNext", s, "") };
		car.labelGold = Label("SelectGold", s, "");
		// Three bars: main tank size, spare tank size and speed.
		car.carData = new UISlider[] { Add<UISlider>(Obj("MainTankSize", s)), Add<UISlider>(Obj("SpareTankSize", s)), Add<UISlider>(Obj("CarSpeed", s)) };
		// The lock lies over the play button: while it shows, a touch there meets the lock.
		car.carLock = Add<UIButton>(Obj("Lock", Button(s, load.SelctCarToPlay).transform));
		car.btn_buyCar = Button(s, load.Button_UnlockCar);
		car.labelBuyCar = Label("Price", car.btn_buyCar.transform, "");
		Button(s, load.PreviouCar);
		Button(s, load.NextCar);
		Button(s, load.buyLife);
		Button(s, load.Button_SelectCar_Gold);
		Button(s, load.Button_SelectCar_Back);
		Button(s, load.Button_SelectCar_Share);
		Button(s, ads.Button_ShowAds_coins);
		Button(s, UnityAdsEvent.AdsShowForSpeedup);
		Button(s, UnityAdsEvent.AdsShowForAddFogLight);
		Button(s, UnityAdsEvent.AdsShowForAddSheild);
		Button(s, UnityAdsEvent.AdsShowForAddrevive);

		UIPanel results = Panel("Results", false);
		over.m_Rank = Label("Rank", results.transform, "");
		over.m_Golds = Label("GoldWon", results.transform, "");
		over.bestValue = Label("Best", results.transform, "0");
		over.runDistance = Label("RunDistance", results.transform, "");
		over.runValue = Label("RunScore", results.transform, "0");
		Button(results.transform, over.btn_turnLink);
		Button(results.transform, load.GameOverToMain);

		UIPanel quit = Panel("Quit", false);
		ui._num = Label("Countdown", quit.transform, "");
		ui.quitButton = Button(quit.transform, load.quit).transform;
		// Press accepts a button only when its box, if it has one, is enabled.
		Add<BoxCollider>(ui.quitButton.gameObject);
		Sprite("QuitIcon", ui.quitButton, "quit");
		Button(quit.transform, load.canclequit);

		UIPanel update = Panel("UpdateNotice", false);
		updateNew notice = Add<updateNew>(update.gameObject);
		Label("UpdateText", update.transform, "A new version is out");
		Button(update.transform, http.downloadApplication);
		Button(update.transform, http.SwitchVesion);
		Button(update.transform, http.CloseVersionUI);
		Button(update.transform, notice.closedThisUI);

		// The order gives the panel numbers listed above: index 0 is the HUD, 6 the update notice;
		// the host reads the HUD's scale from index 0.
		load.PanelArr = new UIPanel[] { hud, loading, menu, select, results, quit, update };
		// The other-app tip is a panel outside PanelArr.
		load.tips_oao = Panel("OtherAppTip", false).gameObject;
		Label("OtherAppText", load.tips_oao.transform, "Try our other game");
		Button(load.tips_oao.transform, load.OpenUrl_OAO);
		Button(load.tips_oao.transform, load.Tips_OAO_Switch);

		load.cars = new Transform[5];
		// One row per car: main tank, spare tank, top speed scale, lowest speed scale. Car3 (i =
		// 2) gets 5, 6, 1.40 and 0.72.
		float[,] tanks = { { 2, 4, 1.32f, 0.52f }, { 3, 5, 1.385f, 0.585f }, { 5, 6, 1.40f, 0.72f }, { 7, 7, 1.53f, 0.785f }, { 9, 9, 1.58f, 0.83f } };
		for (int i = 0; i < 5; i++)
		{
			GameObject go = Obj("Car" + (i + 1), null);
			go.tag = "Player";
			go.layer = 8;
			// The cars stand 8 apart along x: Car1 at x 0, Car5 at x 32.
			go.transform.position = new Vector3(8 * i, 49.58f, 8);
			go.transform.localEulerAngles = new Vector3(6.34f, -130.37f, 7.6f);
			// The body box starts disabled.
			Box(go, false, new Vector3(2, 1.5f, 4)).enabled = false;
			CarControl cc = Add<CarControl>(go);
			cc.master_oilboxnum = tanks[i, 0];
			cc.auxiliary_oilboxnum = tanks[i, 1];
			cc.maxSpeedscale = tanks[i, 2];
			cc.minSpeedScale = tanks[i, 3];
			cc._Carbody = Obj("Carbody", go.transform).transform;
			cc._Carbody.gameObject.tag = "Carbody";
			cc._effect_n2o = Effect("Flame", go.transform);
			cc._effect_speedline = Effect("SpeedLines", go.transform);
			Obj("CameraCenter", go.transform);
			Add<roadcreate>(go);
			Add<objaphlachange>(go);
			Add<discoverAIBehavior>(go);
			load.cars[i] = go.transform;
		}

		// The six prefabs that loading makes.
		GameObject mainCamera = Obj("Main Camera", null);
		mainCamera.tag = "MainCamera";
		Add<Camera>(mainCamera).enabled = false;
		Add<SmoothFollow>(mainCamera).backgroup = Obj("Background", mainCamera.transform).transform;
		GameObject traffic = Obj("AICarManager", null);
		producedAICar producer = Add<producedAICar>(traffic);
		// Three ordinary traffic prefabs and one special one, the police car.
		producer.AICars = new GameObject[] { AICar("Sedan", false), AICar("Truck", false), AICar("Van", false) };
		producer.specialCars = new GameObject[] { AICar("PoliceCar", true) };
		// Spawn zones are trigger boxes 20 wide, 6 high and 2 deep, each tagged with its side.
		producer.leftArea = Trigger<areaOnTrigger>("leftArea", new Vector3(20, 6, 2));
		producer.rightArea = Trigger<areaOnTrigger>("rightArea", new Vector3(20, 6, 2));
		GameObject props = Obj("JoyManager", null);
		joysboth joys = Add<joysboth>(props);
		joys.oilobj = Pickup("oil");
		joys.lifeobj = Pickup("life");
		// The road pieces are 4000 long, so the second, placed at z 4000, begins where the first
		// ends.
		load.objs = new Transform[] { mainCamera.transform, Road(1, 0), Road(2, 4000), traffic.transform, props.transform, Obj("Directional Light", null).transform };
		foreach (Transform prefab in load.objs) Engine.MakePrefab(prefab.gameObject);
	}

	static GameObject Obj(string name, Transform parent)
	{
		// Without a parent the object keeps the default transform and layer.
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
			// A child is reset to its parent's origin, rotation and scale, and takes the parent's
			// layer.
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			go.layer = parent.gameObject.layer;
		}
		return go;
	}

	// Unity's serializer gives a scene script's public arrays and strings a value, empty where the
	// scene holds none.
	static T Add<T>(GameObject go) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			// Only public instance fields still null after AddComponent are filled, so field
			// initializers stand: UIButton.onClick keeps its list, while producedAICar.AICars
			// becomes an empty array until set below.
			if (f.IsStatic || f.GetValue(c) != null) continue;
			if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			else if (f.FieldType == typeof(string)) f.SetValue(c, "");
		}
		return c;
	}

	static UIPanel Panel(string name, bool active)
	{
		GameObject go = Obj(name, uiRoot);
		// The panel's object is switched on or off before its UIPanel is added.
		go.SetActive(active);
		return Add<UIPanel>(go);
	}
	static UILabel Label(string name, Transform parent, string text)
	{
		UILabel label = Add<UILabel>(Obj(name, parent));
		label.text = text;
		return label;
	}
	static UISprite Sprite(string name, Transform parent, string sprite)
	{
		UISprite s = Add<UISprite>(Obj(name, parent));
		s.spriteName = sprite;
		return s;
	}
	// A button is named after the handler that its click calls.
	static UIButton Button(Transform parent, EventDelegate.Callback onClick)
	{
		// The object's name is the handler's method name: load.GamePause gives a button called
		// "GamePause".
		UIButton b = Add<UIButton>(Obj(onClick.Method.Name, parent));
		b.onClick.Add(new EventDelegate(onClick));
		buttons.Add(b);
		return b;
	}
	static T Tween<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T t = Add<T>(go);
		t.duration = duration;
		// Every tween built here starts disabled; Play enables it.
		t.enabled = false;
		return t;
	}
	static void FadeIn(GameObject go, float duration)
	{
		// TweenAlpha writes to a UIRect on its own object, so a plain widget is added where the
		// object has none.
		if (go.GetComponent<UIRect>() == null) Add<UIWidget>(go);
		go.GetComponent<UIRect>().alpha = 0;
		Tween<TweenAlpha>(go, duration).from = 0;
	}
	// Off the screen, below it, until the tween brings it to where.
	static TweenPosition Slide(GameObject go, Vector3 where, float duration)
	{
		TweenPosition t = Tween<TweenPosition>(go, duration);
		// -2000 is past the host's 1000 limit, so the object counts as off the screen until the
		// tween moves it.
		t.from = new Vector3(0, -2000, 0);
		t.to = where;
		go.transform.localPosition = t.from;
		return t;
	}
	// A box standing on the object's ground.
	static BoxCollider Box(GameObject go, bool trigger, Vector3 size)
	{
		BoxCollider box = Add<BoxCollider>(go);
		box.isTrigger = trigger;
		// The center is half the height up, so the box's bottom lies at the object's y.
		box.center = new Vector3(0, size.y / 2, 0);
		box.size = size;
		return box;
	}
	static GameObject Effect(string name, Transform car)
	{
		GameObject go = Obj(name, car);
		Add<Renderer>(go);
		Add<texiao>(go);
		// Effects start inactive; the host reports them as off until they are switched on.
		go.SetActive(false);
		return go;
	}
	static GameObject AICar(string name, bool special)
	{
		GameObject go = Obj(name, null);
		go.tag = "AI";
		go.layer = 9;
		Box(go, true, new Vector3(2, 1.5f, 4));
		AI_power ai = Add<AI_power>(go);
		ai.speed = 0.3f;
		ai._hoot = new AudioClip("horn", 1f);
		ai.lightGameObject = Obj("Lights", go.transform);
		// The lights start off; the host reports "lights flashing" only while they are active.
		ai.lightGameObject.SetActive(false);
		if (special) Add<specialMoveCar>(go);
		Engine.MakePrefab(go);
		return go;
	}
	// A tagged prefab with a trigger box and its script.
	static GameObject Trigger<T>(string tag, Vector3 size) where T : Component, new()
	{
		GameObject go = Obj(tag, null);
		go.tag = tag;
		Box(go, true, size);
		Add<T>(go);
		Engine.MakePrefab(go);
		return go;
	}
	static GameObject Pickup(string tag)
	{
		// A pick-up is a 2 by 2 by 2 trigger box with joylookat and a renderer.
		GameObject go = Trigger<joylookat>(tag, new Vector3(2, 2, 2));
		Add<Renderer>(go);
		return go;
	}
	// A road piece 4000 long, with its marker half way.
	static Transform Road(int n, float z)
	{
		GameObject road = Obj("GP_MOTO_Scene_" + n, null);
		road.transform.position = new Vector3(0, 0, z);
		GameObject marker = Obj("r" + n + "_col", road.transform);
		// The marker sits 2000 along the 4000-long piece, a trigger box 20 wide, 6 high and 2
		// deep.
		marker.transform.localPosition = new Vector3(0, 0, 2000);
		Box(marker, true, new Vector3(20, 6, 2));
		return road.transform;
	}
}
