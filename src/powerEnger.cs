/*
 * Tracks the car's lane from its x position during a game. Entering areas tagged leftArea or
 * rightArea asks producedAICar for cars on that side, and each area is destroyed as the car leaves
 * it.
 */
using UnityEngine;

public class powerEnger : MonoBehaviour {
	public float distance;
	public float speed;
	private int count=1;
	private int areaFlag;
	private int carRoad=1;
	public  static powerEnger m_powerEnger;
	void Start () {
		m_powerEnger = this;
	}
	void FixedUpdate () {
		if (informationsave.MyinformationSave.isGameStart) {
			 carPositionX ();
		}
	}
	//判断车的位子
	void carPositionX(){
		// -5<x<0 gives lane 1, -10<x<-5 gives 2 and x>0 gives 3, so x=-7 gives 2; other x keeps
		// the previous lane.
		if (transform.position.x < 0) {
			if(transform.position.x > -5.0f){
				carRoad = 1;
			}
		}
		if (transform.position.x < -5.0f) {
			if(transform.position.x > -10.0f){
				carRoad = 2;
			}	
		}
		if (transform.position.x > 0) {
				carRoad = 3;
		}
	}

	public int getCarRoad(){
		return carRoad;
	}
	public static powerEnger getInstance(){
		return m_powerEnger;
	}
	void OnTriggerEnter(Collider other){
		print ("11111");
		if (other.collider.tag == "leftArea") {
			producedAICar.getInstance ().isNewleftCar = true;
			producedAICar.getInstance ().newCars ();
		}
		if (other.collider.tag == "rightArea") {
			producedAICar.getInstance ().isNewRightCar = true;
			producedAICar.getInstance ().newCars ();
		}
	}
	void OnTriggerExit(Collider other){
		if (other.collider.tag == "leftArea") {
			Destroy (other.collider.gameObject);	
		}	
		if (other.collider.tag == "rightArea") {
			Destroy (other.collider.gameObject);
		}
	
	}
}
