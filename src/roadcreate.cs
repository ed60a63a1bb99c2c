/*
 * Keeps two road segments leapfrogging. Once a reset flag is set, it finds both segments by their
 * scene names. Each trigger contact then moves the segment behind to 4000 units past the other
 * along that segment's forward axis.
 */
using UnityEngine;

public class roadcreate : MonoBehaviour {
	public static roadcreate myroadcreate;
	public Transform[] roadArrvy = new Transform[2];
	
	// Use this for initialization
	void Start () {
		myroadcreate = this;
	}
	
	// Update is called once per frame
	void Update () {
		// The lookup repeats every frame until the first slot is filled and the flag is true.
		if(roadArrvy[0] == null && loadobj.IsresetSuccess == true)
		{
			roadArrvy[0] = GameObject.Find("GP_MOTO_Scene_1(Clone)").transform;
			roadArrvy[1] = GameObject.Find("GP_MOTO_Scene_2(Clone)").transform;
		}
	}
	
	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name == "r1_col"){
			roadArrvy[1].transform.position = roadArrvy[0].transform.position + roadArrvy[0].transform.forward * 4000;
		}
		else if(collision.gameObject.name == "r2_col"){
			roadArrvy[0].transform.position = roadArrvy[1].transform.position + roadArrvy[1].transform.forward * 4000;
		}
	}
	
	/// <summary>
	/// Puts segment 0 back at the world origin and segment 1 one length ahead of it. Both slots
	/// must already be filled.
	/// </summary>
	public void ResetRoadPosition(){
		roadArrvy[0].position = Vector3.zero;
		roadArrvy[1].position = roadArrvy[0].position + roadArrvy[0].transform.forward * 4000;
	}
	
}
