using System;
using UnityEngine;

public class LevelSelection1 : MonoBehaviour
{
	public AudioClip buttonsound;
public GUITexture home;
        public Texture locked;
        public GUITexture unlockalllevels;
    public static int level = 1;
	float DivideX ;
	float DivideY ;
	float DivideWidth ;
	float DivideHeight;
    public bool moving = true;
	public float ScreenWidth ;
	public  float ScreenHeight;

	public GUITexture[] allTextures;

	public GUITexture[] levels;

	public GUITexture bg;
	public GUITexture play;
	public int k;
	public float initx;
	public float diff ;
	public float[] dummypos;

	public float[] levelspos;
	public 	float[] finalpos;
	public int i;
	public 	bool test;




		void PlayButtonSound()
	{
		GetComponent<AudioSource>().clip=buttonsound;
		GetComponent<AudioSource>().Play();
	}
void Start()
        {
	allTextures = gameObject.GetComponentsInChildren<GUITexture>();
		SetUIResolution ();
		bg.pixelInset = new Rect(-Screen.width/2, -Screen.height/2,Screen.width*1.1f,Screen.height*1.1f);
		
		 for(k = 0; k < levels.Length;k ++){

			levelspos[k] = (levels[k].transform.position.x);
			levels[k].transform.localScale=new Vector3(-0.05f,-0.05f,1);
		}

            if (PlayerPrefs.GetInt("unlockLevels") == 0)
            {
                PlayerPrefs.SetInt("unlockLevels", 1);
            }
		CurrentLevelPos();
                CheckLocks();

	}

        void CheckLocks()
        {
            for (int i = PlayerPrefs.GetInt("unlockLevels"); i < levels.Length; i++)
            {
                levels[i].texture = locked;
            }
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

	void CurrentLevelPos(){

		for(int p = 0; p < levels.Length;p ++)
		{
			dummypos[p] = levelspos[p];

			finalpos[p] = dummypos[p] - ((Math.Min(PlayerPrefs.GetInt ("unlockLevels"), levels.Length) -1)*0.3f);

			levels[p].gameObject.transform.position = new Vector3(finalpos[p],0.5f,0);

		}

		level = Math.Min(PlayerPrefs.GetInt ("unlockLevels"), levels.Length);
		levels[level-1].transform.localScale=new Vector3(0,0,1);


	}
void LoadingPage()
{
	Application.LoadLevel("Loading");
}
void HomePage()
{
	Application.LoadLevel("Menu");
}

	void PreviousLevel()
	{
		Application.LoadLevel("TrainSelection");
	}
	void Update () {


	#if UNITY_EDITOR || UNITY_ANDROID

		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
		}

			if(Input.GetMouseButtonDown(0)){
				initx = Input.mousePosition.x;
				
				
			}
			if(Input.GetMouseButton (0)){
			
				diff = Input.mousePosition.x - initx;
					if(diff <= -50.0f){
						
						NextLevelPos();
						
					}
					
					if(diff >= 150.0f){
						PreviousLevelPos();
					
					} 
			
			}

	foreach (Touch touch in Input.touches)
	{

		if (touch.phase == TouchPhase.Began) 
		{
			initx = Input.mousePosition.x;
		}
		if (touch.phase == TouchPhase.Moved) 
		{
			diff = Input.mousePosition.x - initx;
			if(diff <= -50.0f){

				NextLevelPos();

			}
			if(diff >= 50.0f){

				PreviousLevelPos();

			} 
		}
		if (touch.phase == TouchPhase.Stationary) 
		{
			initx = Input.mousePosition.x;

		}
		
		if (touch.phase == TouchPhase.Ended ||  touch.phase == TouchPhase.Canceled)
		{
			print("touch cancelled");
			
		}
	}

		if(Input.GetMouseButtonDown(0)){
			if(play.GetScreenRect().Contains(Input.mousePosition) && (level <= PlayerPrefs.GetInt("unlockLevels")) )
			{
				PlayButtonSound();
				print(level);

				iTween.PunchScale(play.gameObject,iTween.Hash("x",0.01,"y",0.01));

				Invoke("LoadingPage",0.2f);
			}
                if (unlockalllevels.GetScreenRect().Contains(Input.mousePosition))
                {
                    PlayButtonSound();
                    Purchaser.Instance.BuyProductID(6);
                }

			if(home.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();

				iTween.PunchScale(this.home.gameObject,iTween.Hash("x",0.01,"y",0.01));
				Invoke("HomePage",0.2f);
			}

		}
	#endif
}



	void NextLevelPos()
	{
		if (!test) {
			test=true;
			level++;
			if(level>30)
			{
				level=30;
			}

			for(i = 0; i < levels.Length;i ++)
			{
				dummypos[i] = levelspos[i];

				finalpos[i] = dummypos[i] - ((level-1)*0.3f);

				iTween.MoveTo(levels[i].gameObject,iTween.Hash("x",finalpos[i],"time",0.5f,"easeType",iTween.EaseType.easeInOutSine));

			}
			Invoke("CheckPosNew",0.5f);
		}
	}
	
	void PreviousLevelPos()
	{
		if (level > 1 && !test) {
			test=true;
			level--;

			for( i = 0; i < levels.Length;i ++)
			{
				dummypos[i] = levelspos[i];

				finalpos[i] = dummypos[i] - ((level-1)*0.3f);

				iTween.MoveTo(levels[i].gameObject,iTween.Hash("x",finalpos[i],"time",0.5f,"easeType",iTween.EaseType.easeInOutSine));
			}

			Invoke("CheckPosNew",0.5f);

		}
	
	}
	 void CheckPosNew(){

		for(int j= 0; j < levels.Length;j ++){


			iTween.ScaleTo(levels[j].gameObject,iTween.Hash("x",-0.05,"y",-0.05f,"time",0.2,"easeType",iTween.EaseType.easeInOutSine));

		}
		iTween.ScaleTo(levels[level-1].gameObject,iTween.Hash("x",0,"y",0f,"time",0.2,"easeType",iTween.EaseType.easeInOutSine));
		print(level);

		if(level<=PlayerPrefs.GetInt("unlockLevels")){
		
			iTween.FadeTo(play.gameObject,iTween.Hash("alpha",1,"time",0.1));
		}
		else
		{
			iTween.FadeTo(play.gameObject,iTween.Hash("alpha",0.1,"time",0.1));
		}

		test =false;
	}

}
