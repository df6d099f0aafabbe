/*
 * Shows a label with the text for the current language while a renderer on this object is visible
 * to any camera. The label follows the object's horizontal screen position at a fixed height.
 */
using UnityEngine;

public class FloatingTxt : MonoBehaviour {

	public string FloatingTextENG="";
	public string FloatingTextRUS="";
	[System.NonSerialized]
	public static string FlT = "_";
	private GameObject Point;
	private Transform PointT;
	private Vector3 ScreenPos;
	private Rect OnScreen;
	private bool OnLook;
	
	private Camera MainCam;
	

	
	void Start()
	{
		Point = this.gameObject;
	 	PointT = Point.transform;
	
		MainCam = Camera.main;
	}
	 
	void Update()
	{
	// Only x is taken from the projection; y stays at mid-screen, because GUI y runs top-down
	// while screen points run bottom-up.
	ScreenPos = MainCam.WorldToScreenPoint(PointT.position);
	OnScreen = new Rect(ScreenPos.x, Screen.height*0.5f, Screen.width*0.3f, Screen.height*0.1f);
	}
	
	void OnGUI()
	{
		if (OnLook == true)
		{
		if(UMStats.Lang == 0)
		GUI.Label(OnScreen, FloatingTextENG, UMStats.SWLO);
			
		if(UMStats.Lang == 1)
		GUI.Label(OnScreen, FloatingTextRUS, UMStats.SWLO);		
		}
	}

	void OnBecameVisible() 
	{
	OnLook = true;
	}
	
	void OnBecameInvisible() 
	{
	OnLook = false;
	}
	
}
