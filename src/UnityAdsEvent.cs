/*
 * Static wrappers around the Unity Ads Advertisement API: initialization, several show methods and
 * readiness queries. Each show method plays the default placement with the game paused and handles
 * the result in a callback. A Finished result acts in AdsShow, which grants gold through loadobj
 * and refreshes the car select panel's gold label. It also acts in AdsShowRepair, which rewinds
 * the game-over tween and sets Isbuylife on the selected car so that UImanger resets its HUD.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class UnityAdsEvent
{
    static System.Action<ShowResult> _unityads_dis;
    static System.Action<ShowResult> _unityads_rp;
    static System.Action<ShowResult> _unityads_SP;
    static System.Action<ShowResult> _unityads_light;
    static System.Action<ShowResult> _unityads_shield;
    static System.Action<ShowResult> _unityads_gold;
    public static void AdsInit()
    {
        // The second argument false turns test mode off. Run this before any show method, because
        // until then they either log that the ad is not ready or return without showing anything.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    public static void AdsShow()
    {
        // Readiness is checked before initialization, so if an ad is ready but the SDK isn't
        // initialized, the method returns with no log. Only UnityException is caught and logged,
        // and other exception types propagate to the caller.
        try
        {
            if (Advertisement.isReady())
            {
                if (Advertisement.isInitialized)
                {
                    Debug.Log("unity ads is ready show,please waiiting......");
                    ShowOptions _showoption_listad = new ShowOptions();
                    // pause = true asks the ads SDK to pause the game while the ad plays.
                    _showoption_listad.pause = true;
                    // The callback runs after the ad closes, not when Show returns.
                    _showoption_listad.resultCallback = ((ShowResult result) =>
                    {
                        switch (result)
                        {
                            // Failed and Skipped just break, so only an ad watched to the end
                            // grants the reward.
                            case ShowResult.Failed:
                                break;
                            case ShowResult.Skipped:
                                break;
                            case ShowResult.Finished:

                                // ADS_buygold runs before LoadMoney is read, so the label shows
                                // the total as it stands after that call. PanelArr[3] must hold
                                // the UISelectCar panel.
                                loadobj.myloadobj.ADS_buygold();
                                loadobj.myloadobj.PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
                                break;
                            default:
                                break;
                        }
                    });
                    // A null placement id shows the default placement.
                    Advertisement.Show(null, _showoption_listad);
                }
                
            }
            else
            {
                Debug.Log("Advertisement is not ready");
            }
        }
        catch (UnityException ex)
        {
            // ex.ToString() includes the stack trace, so the log shows where the ads call failed.
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Uses the same checks and options as AdsShow, and only the Finished branch differs.
    /// </summary>
    public static void AdsShowRepair()
    {
        try
        {
            if (Advertisement.isReady())
            {
                if (Advertisement.isInitialized)
                {
                    Debug.Log("unity ads is ready show,please waiiting......");
                    ShowOptions _showoption_listad = new ShowOptions();
                    _showoption_listad.pause = true;
                    _showoption_listad.resultCallback = ((ShowResult result) =>
                    {
                        switch (result)
                        {
                            case ShowResult.Failed:
                                break;
                            case ShowResult.Skipped:
                                break;
                            case ShowResult.Finished:
                                // Rewinds the tween that OverTipsUIShow plays forward, and needs
                                // UImanger.myuimanger to be set already. Setting Isbuylife makes
                                // UImanger.Update clear its gauges and car reference on its next
                                // frame.
                                UImanger.myuimanger._overtipsUI.ResetToBeginning();
                                loadobj.myloadobj.selectCar.GetComponent<CarControl>().Isbuylife = true;
                                break;
                            default:
                                break;
                        }
                    });
                    Advertisement.Show(null, _showoption_listad);
                }

            }
            else
            {
                Debug.Log("Advertisement is not ready");
            }
        }
        catch (UnityException ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Shows an ad with the same checks as AdsShow, but its callback changes no state for any
    /// result.
    /// </summary>
    public static void AdsShowForSpeedup()
    {
        try
        {
            if (Advertisement.isReady())
            {
                if (Advertisement.isInitialized)
                {
                    Debug.Log("unity ads is ready show,please waiiting......");
                    ShowOptions _showoption_listad = new ShowOptions();
                    _showoption_listad.pause = true;
                    _showoption_listad.resultCallback = ((ShowResult result) =>
                    {
                        switch (result)
                        {
                            case ShowResult.Failed:
                                break;
                            case ShowResult.Skipped:
                                break;
                            case ShowResult.Finished:
                                break;
                            default:
                                break;
                        }
                    });
                    Advertisement.Show(null, _showoption_listad);
                }

            }
            else
            {
                Debug.Log("Advertisement is not ready");
            }
        }
        catch (UnityException ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Same flow as AdsShowForSpeedup, and a finished ad changes no state here.
    /// </summary>
    public static void AdsShowForAddFogLight()
    {
        try
        {
            if (Advertisement.isReady())
            {
                if (Advertisement.isInitialized)
                {
                    Debug.Log("unity ads is ready show,please waiiting......");
                    ShowOptions _showoption_listad = new ShowOptions();
                    _showoption_listad.pause = true;
                    _showoption_listad.resultCallback = ((ShowResult result) =>
                    {
                        switch (result)
                        {
                            case ShowResult.Failed:
                                break;
                            case ShowResult.Skipped:
                                break;
                            case ShowResult.Finished:
                                break;
                            default:
                                break;
                        }
                    });
                    Advertisement.Show(null, _showoption_listad);
                }

            }
            else
            {
                Debug.Log("Advertisement is not ready");
            }
        }
        catch (UnityException ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Same flow as AdsShowForSpeedup, and a finished ad changes no state here.
    /// </summary>
    public static void AdsShowForAddSheild()
    {
        try
        {
            if (Advertisement.isReady())
            {
                if (Advertisement.isInitialized)
                {
                    Debug.Log("unity ads is ready show,please waiiting......");
                    ShowOptions _showoption_listad = new ShowOptions();
                    _showoption_listad.pause = true;
                    _showoption_listad.resultCallback = ((ShowResult result) =>
                    {
                        switch (result)
                        {
                            case ShowResult.Failed:
                                break;
                            case ShowResult.Skipped:
                                break;
                            case ShowResult.Finished:
                                break;
                            default:
                                break;
                        }
                    });
                    Advertisement.Show(null, _showoption_listad);
                }

            }
            else
            {
                Debug.Log("Advertisement is not ready");
            }
        }
        catch (UnityException ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Same flow as AdsShowForSpeedup, and a finished ad changes no state here.
    /// </summary>
    public static void AdsShowForAddrevive()
    {
        try
        {
            if (Advertisement.isReady())
            {
                if (Advertisement.isInitialized)
                {
                    Debug.Log("unity ads is ready show,please waiiting......");
                    ShowOptions _showoption_listad = new ShowOptions();
                    _showoption_listad.pause = true;
                    _showoption_listad.resultCallback = ((ShowResult result) =>
                    {
                        switch (result)
                        {
                            case ShowResult.Failed:
                                break;
                            case ShowResult.Skipped:
                                break;
                            case ShowResult.Finished:
                                break;
                            default:
                                break;
                        }
                    });
                    Advertisement.Show(null, _showoption_listad);
                }

            }
            else
            {
                Debug.Log("Advertisement is not ready");
            }
        }
        catch (UnityException ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    public static void AdsShowForJoy()
    {
    }


    #region Unity Ads功能

    /// <summary>
    /// Reports readiness of the default placement only, and does not check isInitialized the way
    /// the show methods do.
    /// </summary>
    public static bool IsAdsReady
    {
        get
        {
            return Advertisement.isReady();
        }
    }

    /// <summary>
    /// 检查Unity Ads是否正在显示中
    /// </summary>
    public static bool IsAdsShow()
    {
        return Advertisement.isShowing;
    }

    /// <summary>
    /// 检查Unity Ads是否初始化
    /// </summary>
    public static bool IsAdsInit()
    {
        return Advertisement.isInitialized;
    }
    #endregion
    

}
