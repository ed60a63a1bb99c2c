/*
 * Destroys its own game object after time seconds once destroygameobj is called.
 */
using UnityEngine;

public class Destroytihs : MonoBehaviour 
{
	//用来销毁游戏中的Object类型
	public float time;
	void Start () 
	{
	
	}
	

	void Update () 
	{
	
	}

	public void destroygameobj()
	{
		Object.DestroyObject(this.gameObject,time);
	}
}
