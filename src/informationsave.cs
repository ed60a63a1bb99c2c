/*
 * Keeps the player's lasting progress in PlayerPrefs: bought cars, per-car upgrade levels, money,
 * best score, last match score, distance and avoid count. Awake seeds default keys on the first
 * launch, copies the car and money keys into the public arrays and MoneyDate, and only then
 * publishes the static instance that other scripts use. Save methods write straight to
 * PlayerPrefs, and the Load methods read PlayerPrefs directly; the arrays and MoneyDate are caches
 * refreshed by Get_DateAndrefresh_Date.
 */
using SimpleJSON;
using UnityEngine;


public class informationsave : MonoBehaviour {
    /// <summary>
    /// Set only at the end of Awake, after the stored data has been loaded into the fields.
    /// </summary>
    public static informationsave MyinformationSave;
    /*-----------------储存的东西-------------------*/
    public int maxscore;
    public int OnMatchScore;
    public int avoidtime;
    public int[] Car_isbuyindex = new int[5];
    public int[] Car_Changelevel_time = new int[5];
    //车子购买和车子改造状态的储存容器
    public int MoneyDate=2000;//储存现有钱数的容器
    public bool isGameStart;//游戏是否开始
    public bool isGameOver;//游戏是否结束
    public bool isPause;
    public bool isSwitchCamera;

    public int isfirststart;
    public bool CleanData;
       //视角转换
    /*--------------流程开始--------------*/
    void Awake()
    {

        // When ticked, wipes every PlayerPrefs key, so the first-launch seeding below runs again.
        if (CleanData)
            PlayerPrefs.DeleteAll();

        // GetInt returns 0 for a missing key, so a fresh install reads 0 here.
        isfirststart = PlayerPrefs.GetInt("Isfirst");
        if (isfirststart == 0) {
            InstantiateDate();
           
            
        }
        Get_DateAndrefresh_Date();
        MyinformationSave = this;

    }
    //第一次运行下载的初始化存储数据
    public void InstantiateDate() {
        // Both loops cover car indices 0 to 4, matching the five-element array.
        for (int i = 0; i < Car_isbuyindex.Length; i++) {

            PlayerPrefs.SetInt("Carindex_" + i, 0);
            
            
        }
        for (int i = 0; i < Car_isbuyindex.Length; i++) {
            PlayerPrefs.SetInt("Car_"+i+"_level",0);
        }
        PlayerPrefs.SetInt("MoneyDate", 2000);
        MoneyDate = PlayerPrefs.GetInt("MoneyDate");
        PlayerPrefs.SetInt("Isfirst", 1);
    }
    public void SaveDistance(int disntance_onematch) {
        PlayerPrefs.SetInt("disntance",disntance_onematch);
    }
    public int LoadDistance() {
       return PlayerPrefs.GetInt("disntance");
    }
    
    //游戏开始时获取保存的车子是否购买0-未购买，1-已购买
    public void Get_DateAndrefresh_Date() {
        for (int i = 0; i < Car_isbuyindex.Length; i++) {
            Car_isbuyindex[i] = PlayerPrefs.GetInt("Carindex_" + i);
        }
        for (int i = 0; i < Car_isbuyindex.Length; i++) {
            // Array slot i holds key Car_i_level, for i from 0 to 4.
            Car_Changelevel_time[i] = PlayerPrefs.GetInt("Car_" + i + "_level");
        }
        MoneyDate = PlayerPrefs.GetInt("MoneyDate");
    }
    //车子购买方法用
    public void buy(int Carid,int money) {
            // Carid indexes the five-slot array, so it must be 0 to 4; the flag goes both to
            // memory and to PlayerPrefs.
            Car_isbuyindex[Carid] = 1;
            PlayerPrefs.SetInt("Carindex_" + Carid, 1);

    }
    //存钱
    public void SaveMoney(int value) {
        // Adds to the stored amount read from PlayerPrefs, not to the cached MoneyDate. For
        // example, 2000 stored plus 350 becomes 2350 in both places.
        int oldmoney = PlayerPrefs.GetInt("MoneyDate");
        PlayerPrefs.SetInt("MoneyDate", oldmoney + value);
        MoneyDate = oldmoney + value;
    }
    //加载钱数
    public int LoadMoney() {
       return PlayerPrefs.GetInt("MoneyDate");
    }
    //存储车子级别
    public void SaveCarChangeLevel(int CarID,int money) {
        // Upgrades only when the cached money is strictly greater than the price, so with 2000 and
        // a price of 2000 the level stays. Each branch then reloads the caches, and IDs outside 1
        // to 5 change nothing.
        switch (CarID)
        {
            case 1:
                if (MoneyDate > money) {
                    PlayerPrefs.SetInt("Car_1_level",PlayerPrefs.GetInt("Car_1_level")+1);
                }
                Get_DateAndrefresh_Date();
                break;
            case 2:
                if (MoneyDate > money)
                {
                    PlayerPrefs.SetInt("Car_2_level", PlayerPrefs.GetInt("Car_2_level") + 1);
                }
                Get_DateAndrefresh_Date();
                break;
            case 3:
                if (MoneyDate > money)
                {
                    PlayerPrefs.SetInt("Car_3_level", PlayerPrefs.GetInt("Car_3_level") + 1);
                }
                Get_DateAndrefresh_Date();
                break;
            case 4:
                if (MoneyDate > money)
                {
                    PlayerPrefs.SetInt("Car_4_level", PlayerPrefs.GetInt("Car_4_level") + 1);
                }
                Get_DateAndrefresh_Date();
                break;
            case 5:
                if (MoneyDate > money)
                {
                    PlayerPrefs.SetInt("Car_5_level", PlayerPrefs.GetInt("Car_5_level") + 1);
                }
                Get_DateAndrefresh_Date();
                break;
        }
    }
    //加载等级
    public int LoadCarLevel(int CarID) {
        // Reads key Car_{CarID}_level for IDs 1 to 5; any other ID returns 0.
        switch (CarID)
        {
            case 1:
                return PlayerPrefs.GetInt("Car_1_level");

            case 2:
               return PlayerPrefs.GetInt("Car_2_level");

            case 3:
               return PlayerPrefs.GetInt("Car_3_level");

            case 4:
               return PlayerPrefs.GetInt("Car_4_level");

            case 5:
               return PlayerPrefs.GetInt("Car_5_level");

        }
        return 0;
    }
   
    public void SaveMaxScore(int value) {
        PlayerPrefs.SetInt("MaxScore", value);
    }
    public int LoadMaxScore() {
        return PlayerPrefs.GetInt("MaxScore");
    }
    public void SaveAvoidTime(int value) {
        PlayerPrefs.SetInt("AvoidTime", value);
    }
    public int LoadAvoidTime() {
        return PlayerPrefs.GetInt("AvoidTime");
    }
   
    public void SaveScore_onematch(int value) {
        
       PlayerPrefs.SetInt("OnMatchScore", value);
    }
    
    public int LoadScore_onematch() {
        
        return PlayerPrefs.GetInt("OnMatchScore");
    }
    
}
