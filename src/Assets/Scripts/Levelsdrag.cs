/*
 * While the mouse is held on this object, each frame moves Parent right by the horizontal drag
 * distance from the press point, scaled down by 10000; releasing clears the drag state.
 */
using UnityEngine;

public class Levelsdrag : MonoBehaviour {
	private Vector2 startPos;
	private Vector2 currentPos;
	private bool ishold;
	public Transform Parent;
	// Use this for initialization
	void Start () 
	{
	    
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(ishold)
		{		
		currentPos = Input.mousePosition;	
		float diff = (currentPos.x - startPos.x)/10000;
		print ("asdfa " + diff);		
			// Only rightward drags over 10 pixels move Parent; e.g. 50 pixels gives diff 0.005,
			// added to Parent's x every frame while held, since startPos stays at the press point.
			if(diff > 0.001f)
			{
				iTween.MoveTo( Parent.gameObject, iTween.Hash(
           		"x",Parent.position.x+diff,
			    "time", 0,
			    "delay",0,
			    "easetype", "easeInExpo"));
			}
		}
	}
	
	void OnMouseDown()
	{
		ishold = true;
		startPos = Input.mousePosition;
		currentPos = Input.mousePosition;
	}
	
	void OnMouseUp()
	{	
		ishold = false;
		startPos = Vector2.zero;
		currentPos = Vector2.zero;
	}
}
