/*
 * Fetches a version record from a fixed server at startup, splits the reply on double quotes and
 * shows element 11 in a label. VerSionControl compares that element with the installed version and
 * opens an update panel when they differ. The download methods open element 19 in the browser only
 * after OnServer accepts it. All of these read mystring, so they rely on ConnectSever having
 * finished.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

public class httptest : MonoBehaviour {
    WWW mywww;
    public string[] mystring;
    public static httptest m_httptest;
    public UILabel txt;
    
    public string myurl = "http://203.0.113.10:8080/GameCenter/checkVersion?gameId=10103&channelName=default";
    void Awake() {
        m_httptest = this;
    }
    // Use this for initialization
    void Start () {
        StartCoroutine(ConnectSever());
   
    }
	
	// Update is called once per frame
	void Update () {
                
    }
    IEnumerator ConnectSever() {
        mywww = new WWW(myurl);
        while (!mywww.isDone) {
            yield return mywww;
        }
        if (mywww.error != null) {

            Debug.Log("error");
            yield break;
        }
        mystring = mywww.text.Split(new char[] { '"', '"' });
        
        //超级奇怪，每次都需要重新设置这个label的内容，不能用已经保存的内容
        txt.text = "("+mystring[11]+")";
    }
    IEnumerator DownloadFile() {  //在此下载文件
        WWW newwww = new WWW(mystring[19]);
        while (!newwww.isDone) {
            Debug.Log(newwww.progress);

            yield return newwww;



        }
        
        
    }


    public void SwitchVesion() {
        if (OnServer(mystring[19]))
            Application.OpenURL(mystring[19]);
    }

    public void VerSionControl() {
        // The length check keeps index 11 in range before the comparison.
        if (httptest.m_httptest.mystring.Length > 11 && UseAndroidMethod.Getversion() != httptest.m_httptest.mystring[11])
            //和从服务器获取得新的信息不同
        {
            //把提示更新界面打开
            
            loadobj.myloadobj.PanelArr[6].gameObject.SetActive(true);
        }

    }
    public void downloadApplication() {
        if (httptest.m_httptest.OnServer(httptest.m_httptest.mystring[19]))
            Application.OpenURL(httptest.m_httptest.mystring[19]);
    }
    //只打开版本服务器上的下载地址
    bool OnServer(string url) {
        Uri u;
        // Accepts only absolute http or https URLs whose host matches the host of myurl; a link on
        // another host, or an ftp link, returns false.
        return Uri.TryCreate(url, UriKind.Absolute, out u) && (u.Scheme == Uri.UriSchemeHttp || u.Scheme == Uri.UriSchemeHttps) && u.Host == new Uri(myurl).Host;
    }
    public void CloseVersionUI() {
        // Quits the whole application rather than only closing the panel.
        Application.Quit();
    }
    

}
