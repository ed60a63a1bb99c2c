/*
 * Updates the car selection panel's widgets when asked: the heart and gold labels, the stat
 * sliders and star sprites for a car index, and the lock overlay with its buy price. It keeps no
 * state of its own, and callers such as the ad reward path in UnityAdsEvent push new values in.
 * The arrays come from the Inspector and are indexed directly, so star needs five entries, carData
 * three and labelHeart two.
 */
using UnityEngine;

public class UISelectCar : MonoBehaviour
{

    public UISprite[] star;
    public UISprite level;
    public UILabel[] labelHeart;
    public UILabel labelGold;
    public UISlider[] carData;
    public UIButton carLock;
    public UIButton btn_buyCar;
    public UILabel labelBuyCar;
	// Use this for initialization
	
    void Start ()
    {
	
	}
	// Update is called once per frame
	void Update () 
    {
	}
    /// <summary>
    /// Below 5 it shows the current count and the next one, so 3 gives x3 and x4. At 5 both labels
    /// show MAX, and other values leave both labels unchanged.
    /// </summary>
    public void refreshHeart(int heartNum)
    {
        if (heartNum < 5)
        {       
            labelHeart[0].text = "x" + heartNum;
            int heart1 = heartNum + 1;
            labelHeart[1].text = "x" + heart1;
        }
        else if (heartNum == 5)
        {
            labelHeart[0].text = "MAX";
            labelHeart[1].text = "MAX";
        }
    }

    public void refreshGold(int goldNum)
    {
        labelGold.text = string.Empty + goldNum;
    }


    public void refreshCarData(Transform car, int carIndex)
    {
        // Oil box counts are divided by 10 to fit the slider's 0 to 1 range, so a count of 6 fills
        // the slider to 0.6.
        carData[0].value = car.GetComponent<CarControl>().master_oilboxnum / 10.0f;
        carData[1].value = car.GetComponent<CarControl>().auxiliary_oilboxnum / 10.0f;
        // Each index from 0 to 4 sets a fixed third slider value and gives the first carIndex+1
        // stars the sprite ending in s and the rest the other sprite. An index outside that range
        // leaves these widgets as they were.
        switch (carIndex)
        {
            case 0:
                carData[2].value = 0.2f;
                star[0].spriteName = "xuanche_7s";
                star[1].spriteName = "xuanche_7";
                star[2].spriteName = "xuanche_7";
                star[3].spriteName = "xuanche_7";
                star[4].spriteName = "xuanche_7";
                level.spriteName = "xuanche_6";
                break;
            case 1:
                carData[2].value = 0.3f;
                star[0].spriteName = "xuanche_7s";
                star[1].spriteName = "xuanche_7s";
                star[2].spriteName = "xuanche_7";
                star[3].spriteName = "xuanche_7";
                star[4].spriteName = "xuanche_7";
                level.spriteName = "xuanche_5";
                break;
            case 2:
                carData[2].value = 0.4f;
                star[0].spriteName = "xuanche_7s";
                star[1].spriteName = "xuanche_7s";
                star[2].spriteName = "xuanche_7s";
                star[3].spriteName = "xuanche_7";
                star[4].spriteName = "xuanche_7";
                level.spriteName = "xuanche_3";
                break;
            case 3:
                carData[2].value = 0.7f;
                star[0].spriteName = "xuanche_7s";
                star[1].spriteName = "xuanche_7s";
                star[2].spriteName = "xuanche_7s";
                star[3].spriteName = "xuanche_7s";
                star[4].spriteName = "xuanche_7";
                level.spriteName = "xuanche_4";
                break;
            case 4:
                carData[2].value = 0.8f;
                star[0].spriteName = "xuanche_7s";
                star[1].spriteName = "xuanche_7s";
                star[2].spriteName = "xuanche_7s";
                star[3].spriteName = "xuanche_7s";
                star[4].spriteName = "xuanche_7s";
                level.spriteName = "xuanche_2";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The lock and the buy button are activated before the switch, so an index outside 0 to 4
    /// still shows them, with the price text from the last call.
    /// </summary>
    public void lockCar(int carIndex)
    {
        carLock.gameObject.SetActive(true);
        btn_buyCar.gameObject.SetActive(true);
        switch (carIndex)
        {
            case 0:
                labelBuyCar.text = "1000";
                break;
            case 1:
                labelBuyCar.text = "20000";
                break;
            case 2:
                labelBuyCar.text = "100000";
                break;
            case 3:
                labelBuyCar.text = "300000";
                break;
            case 4:
                labelBuyCar.text = "1000000";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides the two widgets that lockCar shows.
    /// </summary>
    public void unlockCar()
    {
        carLock.gameObject.SetActive(false);
        btn_buyCar.gameObject.SetActive(false);
    }
}
