// The start: starts the GameCenter stand-in, builds the scene, runs the frames and takes typed
// commands on standard input, one a line:
//   press NAME [NUMBERS]  a button's message NAME (shown, with no shown button over it), or, where
//                         no button sends it, NAME sent to the scene's objects that have it (with
//                         its numbers) as another caller would
//   up on | up off        the accelerate key (the Vertical axis) down or up
//   touch N               how many fingers touch the screen
//   tilt X                the phone's tilt (Input.acceleration.x)
//   esc                   the Escape key released
//   wait SECONDS          runs the frames for that long
//   show                  prints what the screen shows (in a race, all the cars, zones and pick-ups)
// Settings: GAMECENTER=off starts no GameCenter stand-in (the server is down); GAMECENTER_FILE, the
// body it answers (default checkVersion.json beside the program); CLEAN_DATA=1 wipes the saved data.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		int port;
		if (Environment.GetEnvironmentVariable("GAMECENTER") == "off")
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
		}
		else port = GameCenterServer.Start(Environment.GetEnvironmentVariable("GAMECENTER_FILE") ?? Path.Combine(AppContext.BaseDirectory, "checkVersion.json"), 0);
		Scene.Build("http://127.0.0.1:" + port + "/GameCenter/checkVersion?gameId=10103&channelName=default");

		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		// Typed commands wait for nothing but a running "wait"; in fast mode the frames run only
		// through "wait", so that a script of commands gives the same run each time.
		int frames = 0;
		while (!Engine.quit)
		{
			string line;
			if (frames > 0) { Engine.Frame(); frames--; }
			else if (Engine.fast ? lines.TryTake(out line, -1) : lines.TryTake(out line))
			{
				try { frames = Do(line); }
				catch (Exception) { Console.WriteLine("bad command: " + line); }
			}
			else if (lines.IsCompleted) break;
			else Engine.Frame();
		}
	}

	// Runs one command; answers how many frames to run after it.
	static int Do(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return 0;
		switch (w[0])
		{
			case "press": Press(w[1], Array.ConvertAll(w[2..], a => (object)int.Parse(a))); return 0;
			case "up": Input.axes["Vertical"] = w[1] == "on" ? 1f : 0f; return 0;
			case "touch": Input.touchCount = int.Parse(w[1]); return 0;
			case "tilt": Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0); return 0;
			case "esc": Input.keysUp.Add(KeyCode.Escape); return 1;
			case "wait": return (int)Math.Round(double.Parse(w[1]) * 60);
			case "show": Show(); return 0;
		}
		Console.WriteLine("unknown command: " + line);
		return 0;
	}

	static void Press(string name, object[] args)
	{
		bool found = false;
		foreach (UIButton b in Scene.buttons)
		{
			if (b.onClick[0].methodName != name) continue;
			found = true;
			BoxCollider box = b.GetComponent<BoxCollider>();
			if (Visible(b.transform) && (box == null || box.enabled) && !Covered(b.transform))
			{
				EventDelegate.Execute(b.onClick);
				return;
			}
		}
		if (found) { Console.WriteLine("press " + name + ": the button can't be pressed now"); return; }
		List<object> results = Engine.SendToScene(name, args.Length == 0 ? null : args);
		if (results.Count == 0) Console.WriteLine("press " + name + ": nothing in the scene has it");
		foreach (object r in results) if (r != null) Console.WriteLine(name + " = " + r);
	}

	// A shown button among a button's children lies over it and takes the touch.
	static bool Covered(Transform t)
	{
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).GetComponent<UIButton>() != null && Visible(t.GetChild(i))) return true;
		return false;
	}

	// Shown: active, not faded out and on the screen.
	static bool Visible(Transform t)
	{
		Vector3 p = Scene.uiRoot.InverseTransformPoint(t.position);
		if (!t.gameObject.activeInHierarchy || Math.Abs(p.x) > 1000 || Math.Abs(p.y) > 1000) return false;
		for (; t != null; t = t.parent)
		{
			UIRect r = t.GetComponent<UIRect>();
			if (r != null && r.alpha < 0.01f) return false;
		}
		return true;
	}

	static void Show()
	{
		UIViewport viewport = UnityEngine.Object.FindObjectsOfType<UIViewport>()[0];
		Console.WriteLine("screen " + Screen.width + "x" + Screen.height + ", UI height " + Scene.uiRoot.GetComponent<UIRoot>().manualHeight
			+ ", panel scale " + loadobj.myloadobj.PanelArr[0].transform.localScale.x.ToString("F2") + ", preview " + viewport.camera.rect);
		ShowUI(Scene.uiRoot, "");
		if (!informationsave.MyinformationSave.isGameStart) return;
		Transform car = loadobj.myloadobj.selectCar;
		CarControl cc = car.GetComponent<CarControl>();
		Console.WriteLine("player " + car.name + " x " + car.position.x.ToString("F1") + " z " + car.position.z.ToString("F1") + " lane " + cc.getCarRoad()
			+ " flame " + Effect(cc._effect_n2o) + " speed lines " + Effect(cc._effect_speedline) + (Time.timeScale == 0 ? " (paused)" : ""));
		Camera cam = Camera.main;
		if (cam != null)
			Console.WriteLine("camera fov " + cam.fieldOfView.ToString("F1") + ", " + (car.position.z - cam.transform.position.z).ToString("F1") + " behind, "
				+ (cam.transform.position.y - car.position.y).ToString("F1") + " above");
		List<string> roads = new List<string>();
		foreach (GameObject go in new[] { GameObject.Find("GP_MOTO_Scene_1(Clone)"), GameObject.Find("GP_MOTO_Scene_2(Clone)") })
			if (go != null) roads.Add(go.name + " z " + go.transform.position.z.ToString("F0"));
		Console.WriteLine("road " + string.Join(", ", roads));
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			float dz = t.position.z - car.position.z;
			if (t.parent != null) continue;
			AI_power ai = t.GetComponent<AI_power>();
			string what = ai != null ? (t.GetComponent<specialMoveCar>() != null ? "special car " : "car ") + t.name + " lane " + ai.aiRoad
				+ (ai.lightGameObject.activeSelf ? " lights flashing" : "") + (ai.isdie ? " spinning" : "") + (ai.isStop ? " stopped" : "")
				: t.tag == "leftArea" || t.tag == "rightArea" || t.tag == "oil" || t.tag == "life" ? t.tag : null;
			if (what != null) Console.WriteLine("  " + what + " x " + t.position.x.ToString("F1") + " ahead " + dz.ToString("F1"));
		}
	}
	static string Effect(GameObject effect)
	{
		return effect.activeSelf ? "on (frame " + effect.GetComponent<texiao>().index + ")" : "off";
	}
	static void ShowUI(Transform t, string indent)
	{
		if (!Visible(t)) return;
		string what = t.GetComponent<UIPanel>() != null ? "[" + t.name + "]"
			: t.GetComponent<UILabel>() != null ? t.name + ": " + t.GetComponent<UILabel>().text
			: t.GetComponent<UISprite>() != null ? t.name + ": " + t.GetComponent<UISprite>().spriteName + Fill(t.GetComponent<UISprite>())
			: t.GetComponent<UIProgressBar>() != null ? t.name + ": " + t.GetComponent<UIProgressBar>().value.ToString("F3")
			: t.GetComponent<UITexture>() != null ? t.name + ": alpha " + t.GetComponent<UITexture>().alpha.ToString("F2")
			: t.GetComponent<UIButton>() != null ? "button " + t.name : null;
		if (what != null) Console.WriteLine(indent + what);
		for (int i = 0; i < t.childCount; i++) ShowUI(t.GetChild(i), what != null ? indent + "  " : indent);
	}
	static string Fill(UISprite s)
	{
		float turned = s.transform.localEulerAngles.z;
		return (s.fillAmount < 1f ? " fill " + s.fillAmount.ToString("F2") : "") + (s.color.r < 1f ? " grey" : "") + (turned != 0 ? " turned " + turned.ToString("F0") : "");
	}
}
