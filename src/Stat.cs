using UnityEngine;
using System;

/// <summary>
/// Shared state of the wave game: the menu/play state, the language and an empty GUI style.
/// </summary>
[Serializable]
public class Stat : MonoBehaviour
{
	// The wave game's menu and play state; UniButtons show by it and set it, EventHandler acts on it.
	[NonSerialized]
	public static int MenState;
	// 0 English, 1 Russian.
	public int Language;
	[NonSerialized]
	public static int Lang;
	// No background or text, for invisible buttons.
	[NonSerialized]
	public static GUIStyle EmptyGUI;

	public virtual void Awake()
	{
		Stat.Lang = this.Language;
		Stat.EmptyGUI = new GUIStyle();
	}

	// The pause menu (state 400) is the kit's pause: time stops and touches are ignored.
	public virtual void Update()
	{
		UMStats.Paused = Stat.MenState == 400;
		Time.timeScale = UMStats.Paused ? 0 : 1;
	}
}
