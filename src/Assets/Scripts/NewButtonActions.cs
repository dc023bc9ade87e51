/*
 * Maps a button name string to an action: the free-coin and double-coin names request a rewarded
 * video from AdsManager, the unlock names buy products 6 and 7 through Purchaser, and the two
 * share names start an Android ACTION_SEND text intent through JNI. A name that matches no branch
 * does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class NewButtonActions : MonoBehaviour {
    string zoneID = "rewardedVideo";
    static string subject = "Train Simulator by daldaLor";
    static string body = "https://play.google.com/store/apps/details?id=com.daldalor.trainsimulatorgames";
	// Use this for initialization
	void Start () 
	{
	    
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
    /// <summary>
    /// Exact, case-sensitive comparison; each branch is a separate if, but no two branches test the
    /// same name, so at most one runs.
    /// </summary>
    public void ButtonActions(string clickedbutton)
    {
       

        if (clickedbutton == "FreeCoins")
        {            
            AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
        }

        // Same reward as FreeCoins, but an analytics event is logged first.
        if (clickedbutton == "FreeCoinsInGame")
        {
            FirebaseAnalyticsHandler.TrackEvent("FreeCoinsInGameIcon");
            AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
        }


        if (clickedbutton == "DoubleCoins")
        {           
            AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
        }

        if (clickedbutton == "UnlockAllLevels")
        {           
            Purchaser.Instance.BuyProductID(6);
        }

        if (clickedbutton == "UnlockAllTrains")
        {          
            Purchaser.Instance.BuyProductID(7);
        }

        if (clickedbutton == "FShare")
        {
            // The intent is built by calling Java methods through JNI; the Intent setters return
            // the intent itself, hence the AndroidJavaObject return type.
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            // Restricting the intent to one package means only that app can receive the share,
            // unlike the Share branch.
            intentObject.Call<AndroidJavaObject>("setPackage", "com.facebook.katana");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            // startActivity needs the current Activity, which UnityPlayer exposes as a static
            // field.
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }

        // With no setPackage call, Android may offer any app that handles plain-text sends.
        if (clickedbutton == "Share")
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
           currentActivity.Call("startActivity", intentObject);
        }
    }

}
