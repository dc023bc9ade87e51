using  System.Collections;
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
	public AudioClip buttonsound;
        public GUITexture fb;
        public GameObject  friendspopup;
        public GUITexture share;
        public GUITexture shareclose;
[HideInInspector]
public string nextlevel = string.Empty;
public GameObject ratepopup;
public GUITexture rateit;
public GUITexture rateclose;
 public GUITexture star1;
 public GUITexture star2;
 public GUITexture star3;
 public GUITexture home;
 public GUITexture next;
 public GUITexture moregames;
 public GUITexture unlockalltrains;
 public GUITexture doubleyourcoins;
 public GUITexture FShare;
 public GUITexture Share;
  public GUIText coinstext;
 public GUIText xptext;
 public GUIText scoretext;
	float DivideX ;
	float DivideY ;
	float DivideWidth ;
	float DivideHeight;
	public float ScreenWidth ;
	public  float ScreenHeight;
	
	public GUITexture[] allTextures;
	public int[] levelscores;
	public int xpoints;
	public int totalxpoints;
	public  int  tcoins;
	public  int totalscore;
	public static LevelComplete inst;

	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
		private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
static string subject="Euro Train Simulator";
	static string body="https://play.google.com/store/apps/details?id=com.daldalor.eurotrainsimulator";

		void PlayButtonSound()
	{
		GetComponent<AudioSource>().clip=buttonsound;
		GetComponent<AudioSource>().Play();
	}
	
	void Awake()
        {

		if(PlayerPrefs.GetInt("RateClicked")<=0)
		{
			PlayerPrefs.SetInt("RateClicked",0);
		}
		if(PlayerPrefs.GetInt("ShareFriends")<=0)
		{
			PlayerPrefs.SetInt("ShareFriends",0);
		}
     }

        void Start ()
        {

            inst = this;
		allTextures = gameObject.GetComponentsInChildren<GUITexture>();
		SetUIResolution ();
		
		friendspopup.SetActive (false);
		ratepopup.SetActive (false);
		coinstext.fontSize = (int)(Screen.width * 0.035f);
		xptext.fontSize = (int)(Screen.width * 0.035f);
		scoretext.fontSize = (int)(Screen.width * 0.035f);
		

		iTween.ScaleFrom(star1.gameObject, iTween.Hash("x", 1, "y", 1, "time", .2f, "easeType", iTween.EaseType.easeInBack));
		iTween.FadeTo(star1.gameObject, iTween.Hash("alpha", 1, "delay", .1, "easeType", iTween.EaseType.linear));
		
		iTween.ScaleFrom(star2.gameObject, iTween.Hash("x", 1, "y", 1, "delay", .3, "time", .4f, "easeType", iTween.EaseType.easeInBack));
		iTween.FadeTo(star2.gameObject, iTween.Hash("alpha", 1, "delay", .4, "easeType", iTween.EaseType.linear));
		
		iTween.ScaleFrom(star3.gameObject, iTween.Hash("x", 1, "y", 1, "delay", .5, "time", .4f, "easeType", iTween.EaseType.easeInBack));
		iTween.FadeTo(star3.gameObject, iTween.Hash("alpha", 1, "delay", .6, "easeType", iTween.EaseType.linear));
		
		iTween.MoveTo(home.gameObject, iTween.Hash("y", 0.14,"time", .4, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(next.gameObject, iTween.Hash("y", 0.165,"time", .8, "easeType", iTween.EaseType.linear));
		
		iTween.MoveTo(FShare.gameObject, iTween.Hash("y", 0.14,"time", .8, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(Share.gameObject, iTween.Hash("y", 0.14,"time", .8, "easeType", iTween.EaseType.linear));

		tcoins=PlayerPrefs.GetInt("TotalMoney");
		xpoints=PlayerPrefs.GetInt("XPoints");
		totalxpoints = xpoints  + PlayerPrefs.GetInt("TotalXP");
		PlayerPrefs.SetInt("TotalXP",totalxpoints);
		
		print(LevelSelection1.level);
		print(PlayerPrefs.GetInt("unlockLevels"));
		
		if(LevelSelection1.level < PlayerPrefs.GetInt("unlockLevels"))
		{
			totalscore=(tcoins+((xpoints*2)))+(levelscores[LevelSelection1.level-1]/2);

		}
		if(LevelSelection1.level == PlayerPrefs.GetInt("unlockLevels"))
		{
			PlayerPrefs.SetInt("unlockLevels",PlayerPrefs.GetInt("unlockLevels")+1);
			totalscore=(tcoins+(levelscores[LevelSelection1.level-1]))+(xpoints*2);


		}
		PlayerPrefs.SetInt("TotalMoney",totalscore);
		
		coinstext.text = (levelscores[LevelSelection1.level-1]/4).ToString();
		xptext.text = xpoints.ToString();
		scoretext.text = PlayerPrefs.GetInt("TotalMoney").ToString();
			
		AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);
		Invoke("ShowAd",0.75f);
		
		StartCoroutine("AnimCheck");
		
		Invoke("Check",0.3f);
        }
	
	void ShowAd()
	{
		print("showad");
		
	}
	
	void Check()
	{
	}
	
	public void NoAds()
	{
		Purchaser.Instance.BuyProductID(0);
	}
	
	public void X2Coins()
	{
		tcoins=PlayerPrefs.GetInt("TotalMoney");
		xpoints=PlayerPrefs.GetInt("XPoints");
		totalxpoints = xpoints + PlayerPrefs.GetInt("TotalXP");
		PlayerPrefs.SetInt("TotalXP",totalxpoints);
		
		if(LevelSelection1.level < PlayerPrefs.GetInt("unlockLevels"))
		{
			totalscore=(tcoins+((xpoints*2)))+(levelscores[LevelSelection1.level-1]/2);

		}
		if(LevelSelection1.level == PlayerPrefs.GetInt("unlockLevels"))
		{
			PlayerPrefs.SetInt("unlockLevels",PlayerPrefs.GetInt("unlockLevels")+1);
			totalscore=(tcoins+(levelscores[LevelSelection1.level-1]))+(xpoints*2);

		}
		PlayerPrefs.SetInt("TotalMoney",totalscore);
		
		coinstext.text = (levelscores[LevelSelection1.level-1]/4).ToString();
		xptext.text = xpoints.ToString();
		scoretext.text = PlayerPrefs.GetInt("TotalMoney").ToString();
			
	}
	
	IEnumerator AnimCheck()
	{

		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.3f);
		yield return new WaitForSeconds(0.2f);

	}
	void SetUIResolution()
	{

		foreach(GUITexture t in allTextures)
		{
			DivideX = ScreenWidth/t.pixelInset.x;
			DivideY = ScreenHeight/t.pixelInset.y;
			DivideWidth = ScreenWidth/t.pixelInset.width;
			DivideHeight = ScreenHeight/t.pixelInset.height;
			t.pixelInset = new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
		}
	}

	void Update ()
        {

	#if UNITY_EDITOR || UNITY_ANDROID			
		if (Input.GetMouseButtonDown(0)) {
			if(ratepopup.active == false)
			{	

                    if(doubleyourcoins.GetScreenRect().Contains(Input.mousePosition))
                    {
                        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
                    }

				if(FShare.GetScreenRect().Contains(Input.mousePosition))
				{
					 AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
					 AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
					 intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
					 intentObject.Call<AndroidJavaObject>("setType", "text/plain");
					  
					 intentObject.Call<AndroidJavaObject>("setPackage", "com.facebook.katana");
					  
					 intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
					 intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
					  
					 AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					 AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
					 currentActivity.Call("startActivity", intentObject);
				}

				if(Share.GetScreenRect().Contains(Input.mousePosition))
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
				if(unlockalltrains.GetScreenRect().Contains(Input.mousePosition))
				{
					Purchaser.Instance.BuyProductID(8);
				}
				if(home.GetScreenRect().Contains(Input.mousePosition))
				{
					bool showsPopup = false;
					PlayButtonSound();
					iTween.PunchScale(home.gameObject,iTween.Hash("x",0.01,"y",0.01));
					if(PlayerPrefs.GetInt("RateClicked")==1)
					{
						if(PlayerPrefs.GetInt("unlockLevels")==3 ||PlayerPrefs.GetInt("unlockLevels")==6 ||PlayerPrefs.GetInt("unlockLevels")==9 ||PlayerPrefs.GetInt("unlockLevels")==12 ||PlayerPrefs.GetInt("unlockLevels")==15 || PlayerPrefs.GetInt("unlockLevels")==19 )
						{

							Invoke("HomePage",0.3f);
						}
					}
					if(PlayerPrefs.GetInt("ShareFriends")==1)
					{	

						if(PlayerPrefs.GetInt("unlockLevels")==4 || PlayerPrefs.GetInt("unlockLevels")==7 ||PlayerPrefs.GetInt("unlockLevels")==10 ||PlayerPrefs.GetInt("unlockLevels")==13 ||PlayerPrefs.GetInt("unlockLevels")==16 ||PlayerPrefs.GetInt("unlockLevels")==18)
						{

							Invoke("HomePage",0.3f);
						}

					}
					if(PlayerPrefs.GetInt("RateClicked")==0)
					{
						if(PlayerPrefs.GetInt("unlockLevels")==3 ||PlayerPrefs.GetInt("unlockLevels")==6 ||PlayerPrefs.GetInt("unlockLevels")==9 ||PlayerPrefs.GetInt("unlockLevels")==12 ||PlayerPrefs.GetInt("unlockLevels")==15 || PlayerPrefs.GetInt("unlockLevels")==19 )
						{
							nextlevel = "Menu";
							showsPopup = true;
							Invoke("ShowRatePopup",0.3f);
						}
					}
						if(PlayerPrefs.GetInt("ShareFriends")==0)
						{
							if(PlayerPrefs.GetInt("unlockLevels")==4 || PlayerPrefs.GetInt("unlockLevels")==7 ||PlayerPrefs.GetInt("unlockLevels")==10 ||PlayerPrefs.GetInt("unlockLevels")==13 ||PlayerPrefs.GetInt("unlockLevels")==16 ||PlayerPrefs.GetInt("unlockLevels")==18)
							{
								nextlevel = "Menu";
								showsPopup = true;
								Invoke("ShowFriendsPopup",0.3f);
							}

						}
					if(!showsPopup)
						Invoke("HomePage",0.3f);
				}
				if(next.GetScreenRect().Contains(Input.mousePosition))
				{
					bool showsPopup = false;
					PlayButtonSound();
					iTween.PunchScale(next.gameObject,iTween.Hash("x",0.01,"y",0.01));
						if(PlayerPrefs.GetInt("RateClicked")==1)
						{
							if(PlayerPrefs.GetInt("unlockLevels")==3 ||PlayerPrefs.GetInt("unlockLevels")==6 ||PlayerPrefs.GetInt("unlockLevels")==9 ||PlayerPrefs.GetInt("unlockLevels")==12 ||PlayerPrefs.GetInt("unlockLevels")==15 || PlayerPrefs.GetInt("unlockLevels")==19 )
							{

								Invoke("NextPage",0.3f);
							}
						}
						if(PlayerPrefs.GetInt("ShareFriends")==1)
						{
							if(PlayerPrefs.GetInt("unlockLevels")==4 || PlayerPrefs.GetInt("unlockLevels")==7 ||PlayerPrefs.GetInt("unlockLevels")==10 ||PlayerPrefs.GetInt("unlockLevels")==13 ||PlayerPrefs.GetInt("unlockLevels")==16 ||PlayerPrefs.GetInt("unlockLevels")==18)
							{

								Invoke("NextPage",0.3f);
							}

						}
						if(PlayerPrefs.GetInt("RateClicked")==0)
						{
							if(PlayerPrefs.GetInt("unlockLevels")==3 ||PlayerPrefs.GetInt("unlockLevels")==6 ||PlayerPrefs.GetInt("unlockLevels")==9 ||PlayerPrefs.GetInt("unlockLevels")==12 ||PlayerPrefs.GetInt("unlockLevels")==15 || PlayerPrefs.GetInt("unlockLevels")==19 )
							{
								nextlevel = "TrainSelection";
								showsPopup = true;
								Invoke("ShowRatePopup",0.3f);
							}
						}
						if(PlayerPrefs.GetInt("ShareFriends")==0)
						{
							if(PlayerPrefs.GetInt("unlockLevels")==4 || PlayerPrefs.GetInt("unlockLevels")==7 ||PlayerPrefs.GetInt("unlockLevels")==10 ||PlayerPrefs.GetInt("unlockLevels")==13 ||PlayerPrefs.GetInt("unlockLevels")==16 ||PlayerPrefs.GetInt("unlockLevels")==18)
							{
								nextlevel = "TrainSelection";
								showsPopup = true;
								Invoke("ShowFriendsPopup",0.3f);
							}

						}
					if(!showsPopup)
						Invoke("NextPage",0.3f);
				}
				if(fb.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
				}

				if(moregames.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(moregames.gameObject,iTween.Hash("x",0.01,"y",0.01));
					Application.OpenURL("market://search?q=pub:daldaLor Entertainment");
				}

			}
			
                if(ratepopup.active)
			{
				if(rateit.GetScreenRect().Contains(Input.mousePosition))
				{
					
					
					PlayButtonSound();
					PlayerPrefs.SetInt("RateClicked",1);
					Application.OpenURL("market://details?id=com.daldalor.trainsimulatorgames");
				}
				if(rateclose.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					ratepopup.SetActive(false);
					Invoke("ShowNextLevel",0.5f);
				}
			}
			
                if(friendspopup.active)
                {
				if(share.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					PlayerPrefs.SetInt("ShareFriends",1);
				}

                    if(shareclose.GetScreenRect().Contains(Input.mousePosition))
                    {
                        PlayButtonSound();
                        friendspopup.SetActive(false);
                        Invoke("ShowNextLevel", 0.5f);
                    }
			}
        }
		
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
		
		}
	#endif
	}
	
	void CheckToShowFriends()
	{
		if(PlayerPrefs.GetInt("ShareFriends")==0)
		{
		}
	}
	void ShowFriendsPopup()
	{
		friendspopup.SetActive(true);
	}
	 
	void ShowNextLevel()
	{
		Application.LoadLevel(nextlevel);
	}
	void ShowRatePopup()
	{
		ratepopup.SetActive(true);
	}

	void HomePage()
	{
		Application.LoadLevel("Menu");
		
	}

	void NextPage()
	{

		Application.LoadLevel("TrainSelection");
		 print ("Next Page");
	}
	 private void ShareToFacebook (string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string redirectParameter) { 
	   Application.OpenURL(FACEBOOK_URL + "?app_id=" + FACEBOOK_APP_ID + 
			"&link=" + WWW.EscapeURL(linkParameter) + 
			"&name=" + WWW.EscapeURL(nameParameter) + 
			"&caption=" + WWW.EscapeURL(captionParameter) +
			"&description=" + WWW.EscapeURL(descriptionParameter) + 
			"&redirect_uri=" + WWW.EscapeURL(redirectParameter)); 
    }
}
