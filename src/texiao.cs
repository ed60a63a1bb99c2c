/*
 * Plays a horizontal sprite sheet of frameNumber equal slices by shifting the texture offset. When
 * speed is 1, one full cycle takes a second.
 */
using UnityEngine;

public class texiao : MonoBehaviour {
	public int frameNumber = 5;
	public float speed = 1f;
	public int index;
	
	private float frameRate;
	private float myTime;
	
	private int Myindex;
	// Use this for initialization
	void Start () {
		frameRate = 1f / frameNumber;
	}
	
	// Update is called once per frame
	void Update () {
		myTime += speed * Time.deltaTime;
		// With 5 frames and speed 1, at 1.3 s Myindex is 6, index is 1, and the offset is 0.2.
		Myindex = (int)(myTime * frameNumber);
		index = Myindex % frameNumber;
		
		renderer.material.mainTextureScale = new Vector2(frameRate,1f);
		renderer.material.mainTextureOffset = new Vector2(index * frameRate,0f);
	}
}
