/*
 * Runs the end-of-run screen. It combines the stored match score and distance into a run value,
 * ranks that value against a fixed threshold table, adds the gold earned to the saved money, and
 * animates the score counting up. Start must fill the tables before initGameOverUI is called.
 * initGameOverUI then sets isStart, which lets FixedUpdate drive the count-up until the label
 * reaches the run value.
 */
using UnityEngine;

public class gameOverData : MonoBehaviour {
    public UILabel m_Rank;
    public UILabel m_Golds;
    public UILabel bestValue;
    public UILabel runDistance;
    public UILabel runValue;

    public int[] rankList;
    public int[] goldsList;
    private int m_runValue;
    private bool isStart;
    private float startTime;

    public static gameOverData mygameoverdate;


    /// <summary>
    /// Rank given when the run value is below every threshold: one past the 18 listed ranks.
    /// </summary>
    int mingciCount = 19;


    // Use this for initialization
    void Start () {
        mygameoverdate = this;
        // Thresholds run from highest to lowest, and goldsList[i] is the bonus for rank i+1.
        rankList = new int[18]{ 905862,875010,632218,585026,520034,481202,455250,397998,388996,350713,256012,130016,90760,85099,75318,53707,48806,37805}; 
        goldsList =new int[18] { 1800,1700,1600,1500,1400,1300,1200,1100,1000,900,800,700,600,500,400,300,200,100};
            

    }
    void FixedUpdate() {
        if (isStart) {
            startTime += Time.deltaTime;
            valueShow();
            // Ends the count-up once the label shows the full value; Mathf.Lerp clamps its factor,
            // so this happens after about 3 seconds.
            if (int.Parse(runValue.text) == m_runValue) {
                isStart = false;
                startTime = 0.0f;
            }
        }

    }
    //分享按钮的方法
    public void btn_turnLink(){
        UseAndroidMethod.Share();
    }

    //初始化方法
    public void initGameOverUI() {
            //最高得分
        bestValue.text = informationsave.MyinformationSave.LoadMaxScore().ToString();
        runDistance.text = informationsave.MyinformationSave.LoadDistance().ToString()+"M";
        // Example: a match score of 1000 and a distance of 200 give 1000 + 200*5 = 2000.
        m_runValue = informationsave.MyinformationSave.LoadScore_onematch() + informationsave.MyinformationSave.LoadDistance() * 5;

        
        if (m_runValue > int.Parse(bestValue.text)) {
            informationsave.MyinformationSave.SaveMaxScore(m_runValue);
                
        }
        isStart = true;
      
            


        

        // The first threshold met gives rank i+1. For example, 400000 first meets 397998 at i=7,
        // so the rank is 8. A value that misses all 18 thresholds ends with i+2 = 19.
        for (int i = 0; i < rankList.Length; i++) {
            if (m_runValue >= rankList[i]) {
                mingciCount = i + 1;

                break;
            }
            mingciCount = i + 2;
             

        }

		if (mingciCount == 19) {
						m_Rank.text = mingciCount.ToString ();
						m_Golds.text = (Mathf.RoundToInt (m_runValue / 100) + informationsave.MyinformationSave.LoadAvoidTime () * 5).ToString ();
						informationsave.MyinformationSave.SaveMoney (Mathf.RoundToInt (m_runValue / 100) + informationsave.MyinformationSave.LoadAvoidTime () * 5);
        }
        else {
            m_Rank.text = mingciCount.ToString();
            // m_runValue/100 is integer division. For 400000 with 3 avoids, this gives 4000 + 15 +
            // goldsList[7] (1100) = 5115, which is shown and added to the saved money.
            m_Golds.text = (Mathf.RoundToInt(m_runValue / 100+informationsave.MyinformationSave.LoadAvoidTime()*5) + goldsList[mingciCount - 1]).ToString();
            informationsave.MyinformationSave.SaveMoney(Mathf.RoundToInt(m_runValue / 100+informationsave.MyinformationSave.LoadAvoidTime()*5) + goldsList[mingciCount - 1]);

            print(informationsave.MyinformationSave.LoadMoney());
        }
       


    }

    private void valueShow() {
        runValue.text = Mathf.RoundToInt(Mathf.Lerp(0, m_runValue, startTime / 3)).ToString();
        if (int.Parse(runValue.text)> int.Parse(bestValue.text)) {
            bestValue.text = runValue.text;

        }
    }

}
