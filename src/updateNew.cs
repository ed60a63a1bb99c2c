using UnityEngine;

public class updateNew : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void closedThisUI()
	{
		this.gameObject.SetActive(false);
	}
}
