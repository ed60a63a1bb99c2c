using UnityEngine;

public class unityadsshowUI : MonoBehaviour {
	
	// Use this for initialization
	public Transform [] obj;
	void Awake () {
	}
	void Start () {
		UnityAdsEvent.AdsInit();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//广告展示补充金币
	public void Button_ShowAds_coins(){
		UnityAdsEvent.AdsShow();
	}
	
	//广告展示修理UI
	public void Button_showAds_repair(){
		UnityAdsEvent.AdsShowRepair();
	}
}
