using UnityEngine;

public class EnabelInGameIcon : MonoBehaviour {
	public float timetoenable;
	public GameObject Icon;
	// Use this for initialization
	void Start ()
    {
		Invoke("EnableIcon", timetoenable);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
	void EnableIcon()
	{
		Icon.SetActive(true);
	}
}
