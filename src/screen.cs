/*
 * Corrects the horizontal scale of UI panels on screens whose height-to-width ratio differs from
 * the configured design ratio (800 by 480 by default). Start computes the factor and Update
 * applies it once.
 */
using UnityEngine;

public class screen : MonoBehaviour {
	public float RatioHeight = 800f;
	public float RatioWidth = 480f;
	
	public float _screenheight;
	public float _screenwidth;
	
	bool runOnlyOnce;
	
	public float asyscale;
	public float currentasyscale;
	// Use this for initialization
	void Start () {
		runOnlyOnce = false;
		_screenheight = Screen.height;
		_screenwidth = Screen.width;
		currentasyscale = _screenheight / _screenwidth;
		float designasyscale = RatioHeight / RatioWidth;
		// On a screen 1280 high and 720 wide, 1.667 / 1.778 gives 0.9375, which narrows the
		// panels.
		asyscale = designasyscale / currentasyscale;
	}
	
	// Update is called once per frame
	void Update () {
		if(!runOnlyOnce){
			// At most indices 0 to 3 are scaled and the last element never is. The flag stays
			// false until one panel has been scaled.
			for (int i = 0 ; i < loadobj.myloadobj.PanelArr.Length-1 ; i++){
				if(i == 4)
				{
					return;
				}
				loadobj.myloadobj.PanelArr[i].gameObject.transform.localScale = new Vector3 (transform.localScale.x * asyscale,1,1);
				runOnlyOnce = true;
			}
		
		}
	}
}
