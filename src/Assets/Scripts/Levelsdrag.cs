using UnityEngine;

public class Levelsdrag : MonoBehaviour {
	private Vector2 pos1;
	private Vector2 pos2;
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
		pos2 = Input.mousePosition;	
		float diff = (pos2.x - pos1.x)/10000;
		print ("asdfa " + diff);		
			if(diff > 0.001f)
			{
				iTween.MoveTo( Parent.gameObject, iTween.Hash(
           		"x",Parent.position.x+diff,
			    "time", 0,
			    "delay",0,
			    "easetype", "easeiNExpo"));
			}
		}
	}
	
	void OnMouseDown()
	{
		ishold = true;
		pos1 = Input.mousePosition;
		pos2 = Input.mousePosition;
	}
	
	void OnMouseUp()
	{	
		ishold = false;
		pos1 = Vector2.zero;
		pos2 = Vector2.zero;
	}
}
