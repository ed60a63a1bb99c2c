using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Traffic spawner. The left side (x &lt; 0, lanes 1 and 2) is oncoming, so its cars face back;
/// the right side (x &gt; 0, lane 3) drives the player's way. Spawn zones ahead of the player bring
/// new cars on their side when the player enters them.
/// </summary>
public class producedAICar : MonoBehaviour {
	public GameObject[] AICars;       //普通车辆预制体
	public GameObject[] specialCars;  //特殊车辆预制体
	public GameObject leftArea;       //左侧发射区预制体
	public GameObject rightArea;      //右侧发射区预制体
	public bool isNewleftCar;
	public bool isNewRightCar;
	public float carDistance = 200f;   //新车出现在玩家前方的距离
	public float areaDistance = 100f;  //下一个发射区在玩家前方的距离
	public float specialTimeLength = 3f;  //特殊车辆出现的时间

	private float[] leftRoadX = new float[] { -2.5f, -7.5f };  //车道1、车道2
	private float rightRoadX = 4.5f;  //车道3
	private List<GameObject> madeObjs = new List<GameObject>();
	private float specialTime;
	private float specialDelay;
	private bool isSpecialLeft;
	private int carCount;

	public static producedAICar m_producedAICar;
	void Start () {
		m_producedAICar = this;
	}
	public static producedAICar getInstance(){
		return m_producedAICar;
	}

	void Update () {
		// While a special period runs, one special car comes each second.
		if (specialTime > 0) {
			specialTime -= Time.deltaTime;
			specialDelay -= Time.deltaTime;
			if (specialDelay <= 0) {
				specialDelay = 1f;
				newCar(specialCars, isSpecialLeft, playerZ() + carDistance);
			}
		}
	}

	//开始游戏：前方放上车辆和两侧的发射区
	public void startGame(){
		float z = playerZ();
		for (int i = 1; i <= 3; i++) {
			newCar(AICars, true, z + carDistance * i / 3);
			newCar(AICars, false, z + carDistance * i / 3);
		}
		newArea(leftArea, z + areaDistance / 2);
		newArea(rightArea, z + areaDistance);
	}

	//玩家进入发射区：该侧出现新车，并放下一个发射区
	public void newCars(){
		float z = playerZ();
		if (isNewleftCar) {
			newCar(AICars, true, z + carDistance);
			newArea(leftArea, z + areaDistance);
			isNewleftCar = false;
		}
		if (isNewRightCar) {
			newCar(AICars, false, z + carDistance);
			newArea(rightArea, z + areaDistance);
			isNewRightCar = false;
		}
	}

	//出现3秒的特殊车辆：奇数次在左侧，偶数次在右侧
	public void startSpecialTime(int count){
		isSpecialLeft = count % 2 == 1;
		specialTime = specialTimeLength;
		specialDelay = 0;
	}

	public void endingSpecialTime(){
		specialTime = 0;
	}

	//返回菜单：删除所有车辆和发射区
	public void destroyAll(){
		foreach (GameObject obj in madeObjs) {
			if (obj != null) {
				Destroy(obj);
			}
		}
		madeObjs.Clear();
		specialTime = 0;
	}

	float playerZ(){
		return loadobj.myloadobj.selectCar.position.z;
	}

	void newCar(GameObject[] prefabs, bool isleft, float z){
		float x = isleft ? leftRoadX[Random.Range(0, leftRoadX.Length)] : rightRoadX;
		Quaternion rotation = isleft ? Quaternion.Euler(0, 180, 0) : Quaternion.identity;
		GameObject car = (GameObject)Instantiate(prefabs[Random.Range(0, prefabs.Length)], new Vector3(x, 0, z), rotation);
		// Each car gets a name of its own, as the player counts the cars passed close by name.
		car.name = "car" + (++carCount);
		made(car);
	}

	void newArea(GameObject prefab, float z){
		made((GameObject)Instantiate(prefab, new Vector3(0, 0, z), Quaternion.identity));
	}

	void made(GameObject obj){
		madeObjs.RemoveAll(o => o == null);
		madeObjs.Add(obj);
	}
}
