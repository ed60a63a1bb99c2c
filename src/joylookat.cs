using UnityEngine;

public class joylookat : MonoBehaviour {

	// Use this for initialization
    public Transform target;
	void Start () {
        target = loadobj.myloadobj.selectCar.transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (!informationsave.MyinformationSave.isGameStart) {
            DestroyObject(gameObject);
        }
	}
    void OnWillRenderObject() {
        
        transform.LookAt(target,Vector3.up);
    }
}
