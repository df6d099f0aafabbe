using UnityEngine;
using System;

/// <summary>
/// A menu button shown while Stat.MenState equals ShowOnMenState; pressing it sets Stat.MenState
/// to SetMenState.
/// </summary>
[Serializable]
public class UniButton : MonoBehaviour
{
	public int ShowOnMenState;
	public int SetMenState;
	public string[] ButtonText = new string[2];
	// Place and size are fractions of the screen width (x) and height (y).
	public Vector2 InsertPoint;
	public Vector2 Size = new Vector2(0.2f, 0.1f);
	public GUIStyle ButtonStyle;
	private Rect PlaceForThis;

	public virtual void Start()
	{
		this.PlaceForThis = new Rect(Screen.width * this.InsertPoint.x, Screen.height * this.InsertPoint.y, Screen.width * this.Size.x, Screen.height * this.Size.y);
	}

	public virtual void OnGUI()
	{
		if (Stat.MenState == this.ShowOnMenState)
		{
			if (GUI.Button(this.PlaceForThis, this.ButtonText[Stat.Lang], this.ButtonStyle))
			{
				Stat.MenState = this.SetMenState;
			}
		}
	}
}
