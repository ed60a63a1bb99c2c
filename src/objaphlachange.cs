/*
 * Switches off collisions between layers 8 and 9 for _totaltime seconds after CarFlash(true), but
 * only while the car is active, alive and in a started game. If any of those fails, the timers
 * reset and collisions return.
 */
using UnityEngine;

public class objaphlachange : MonoBehaviour {
	float time=0;
	float alltime=0;
	float interal_time;
	public float _intervaltime=0.25f;
	public float _totaltime=5f;
	bool _isflash=false;
	void Start(){
		interal_time=_intervaltime;
	}
	void Update () {
		if (_isflash && gameObject.activeSelf&&gameObject.GetComponent<CarControl>().Mylife!=0&&informationsave.MyinformationSave.isGameStart) {
						Physics.IgnoreLayerCollision (8, 9, true);
						alltime += Time.deltaTime;
						time += Time.deltaTime;
			// The half-period shrinks toward 0 and is restored when the window ends.
			_intervaltime=Mathf.Lerp(_intervaltime,0,0.2f * Time.deltaTime);
						float _temp = time % (_intervaltime*2);
						if (_temp < _intervaltime) {
				
						}
						if (_temp > _intervaltime) {
			
						}
						if (alltime >= _totaltime) {

								Physics.IgnoreLayerCollision (8, 9, false);
								_isflash = false;
								alltime = 0;
								time = 0;
			_intervaltime=interal_time;

				}
				} else {

			if (_isflash) {Physics.IgnoreLayerCollision (8, 9, false);}
			_isflash=false;
			alltime=0;
			time=0;
			_intervaltime=interal_time;
				}
	}
	
	void CarFlash(bool isflash){
		_isflash=isflash;
	}
}
