/*
 * Drives a store screen built from GUITextures. Start rescales every child texture from a
 * reference resolution to the real screen, and Update hit-tests each mouse press against the home,
 * more-games and eight purchase buttons. A purchase button plays the click sound, punches its
 * scale and passes its number to Purchaser.Instance.BuyProductID. Home waits 0.3 s, then loads the
 * scene picked by the static store value.
 */
using UnityEngine;

public class JStore : MonoBehaviour {

	public GUITexture home;
  public GUITexture moregames;
	public GUITexture btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8;
	public GUIText[] BuyPrices;
  /// <summary>
  /// Static, so its value outlives scene loads and can be set from any class; ShowBeforeLevel maps
  /// 1 to "Menu" and 2 to "TrainSelection".
  /// </summary>
  public static int store = 1;
	//------------------------------------------------------------
	private float DivideX;
	private float DivideY;
	private float DivideWidth;
	private float DivideHeight;
	/// <summary>
	/// Reference resolution that the stored pixel insets are measured against; each inset is scaled
	/// by the real screen size over these values.
	/// </summary>
	public float ScreenWidth;
	public float ScreenHeight;
	
	public GUITexture[] allTextures;
	public AudioClip buttonsound;
	/// <summary>
	/// Needs an AudioSource on this object; the clip is reassigned on every call.
	/// </summary>
	void PlayButtonSound(){
		GetComponent<AudioSource>().clip = buttonsound;
		GetComponent<AudioSource>().Play ();
	}
	void Start () {
		allTextures 	= transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
		for(int i = 0; i < BuyPrices.Length; i++)
		{
        }
	}

	/// <summary>
	/// Example: with ScreenWidth 800, an inset x of 200 gives DivideX 4, so on a 1600-pixel-wide
	/// screen the new x is 1600/4 = 400. A zero inset gives an infinite divisor and stays 0.
	/// </summary>
	void SetUIResolution()
	{
		foreach (GUITexture T in allTextures) 
		{
			DivideX 		= ScreenWidth/T.pixelInset.x;
			DivideY 		= ScreenHeight/T.pixelInset.y;
			DivideWidth		= ScreenWidth/T.pixelInset.width;
			DivideHeight	= ScreenHeight/T.pixelInset.height;
			
			T.pixelInset = new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
			
		}
	}
	void ShowBeforeLevel(){

		if (store == 1) {
			Application.LoadLevel ("Menu");
		}
		if (store == 2) {
			Application.LoadLevel("TrainSelection");
			
		}
		// The reset runs even when store held neither 1 nor 2, in which case no scene loads.
		store = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{

        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
        // Buttons are tested independently, so a press inside overlapping rects triggers each of
        // them.
        if (Input.GetMouseButtonDown (0)) 
		{


            if (home.GetScreenRect().Contains(Input.mousePosition))
            {
                PlayButtonSound();
                iTween.PunchScale(home.gameObject, iTween.Hash("x", 0.01, "y", 0.01));
                // Delayed so the sound and punch play for 0.3 s before the scene loads.
                Invoke("ShowBeforeLevel", 0.3f);
            }

            if (moregames.GetScreenRect().Contains(Input.mousePosition))
            {
                PlayButtonSound();
                iTween.PunchScale(moregames.gameObject, iTween.Hash("x", 0.01, "y", 0.01));
                Application.OpenURL("market://search?q=pub:daldaLor Entertainment");

            }

            // Button numbers are the product numbers passed to BuyProductID; 6 and 7 are also
            // bought from NewButtonActions.
            if (btn1.GetScreenRect().Contains(Input.mousePosition)) 
			{
				PlayButtonSound();
				iTween.PunchScale(btn1.gameObject, iTween.Hash("x", 0.01,"y", 0.01));
             Purchaser.Instance.BuyProductID(1);
            }
            if (btn2.GetScreenRect().Contains(Input.mousePosition)) 
			{
				PlayButtonSound();
				iTween.PunchScale(btn2.gameObject, iTween.Hash("x", 0.01,"y", 0.01));
                  Purchaser.Instance.BuyProductID(2);
            }
            if (btn3.GetScreenRect().Contains(Input.mousePosition)) 
			{
				PlayButtonSound();
				iTween.PunchScale(btn3.gameObject, iTween.Hash("x", 0.01,"y", 0.01));
                  Purchaser.Instance.BuyProductID(3);
            }
            if (btn4.GetScreenRect().Contains(Input.mousePosition)) 
			{
				PlayButtonSound();
				iTween.PunchScale(btn4.gameObject, iTween.Hash("x", 0.01,"y", 0.01));
                 Purchaser.Instance.BuyProductID(4);
            }
            if (btn5.GetScreenRect().Contains(Input.mousePosition)) 
			{
				PlayButtonSound();
				iTween.PunchScale(btn5.gameObject, iTween.Hash("x", 0.01,"y", 0.01));
                 Purchaser.Instance.BuyProductID(5);
            }
            if (btn6.GetScreenRect().Contains(Input.mousePosition)) 
			{
				PlayButtonSound();
				iTween.PunchScale(btn6.gameObject, iTween.Hash("x", 0.01,"y", 0.01));
                   Purchaser.Instance.BuyProductID(6);
            }
            if (btn7.GetScreenRect().Contains(Input.mousePosition)) 
			{
				PlayButtonSound();
				iTween.PunchScale(btn7.gameObject, iTween.Hash("x", 0.01,"y", 0.01));
                  Purchaser.Instance.BuyProductID(7);
            }
            if (btn8.GetScreenRect().Contains(Input.mousePosition)) 
			{
				PlayButtonSound();
				iTween.PunchScale(btn8.gameObject, iTween.Hash("x", 0.01,"y", 0.01));
                  Purchaser.Instance.BuyProductID(8);
            }
		}
	}
}
