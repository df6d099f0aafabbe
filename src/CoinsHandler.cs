using UnityEngine;
using System;

/// <summary>
/// Coins, upgrade levels and the wave score. Item and CoinsTotal are loaded from PlayerPrefs in
/// Awake and saved on every change, so they outlive a run.
/// </summary>
[Serializable]
public class CoinsHandler : MonoBehaviour
{
	// Levels by index: 1 ammo, 2 reload, 3 speed, 9 cleared waves; upgrade tiles name others.
	[NonSerialized]
	public static int[] Item = new int[20];
	[NonSerialized]
	public static int CoinsTotal;
	[NonSerialized]
	public static int CurScore;
	public Texture2D CoinPic;
	[NonSerialized]
	public static Texture2D CoinPicS;
	// The "can't buy" message, English and Russian.
	public string[] CantBuyUpgradeText = new string[2];
	[NonSerialized]
	public static string[] CantBuyUpgradeTextS = new string[2];

	private static string[] CoinsName = new string[] { "coins", "монет" };
	private static Rect FrameR;
	private static Rect TextR;
	private static Rect CostR;
	private static Rect CoinR;
	private static Rect BuyR;

	public virtual void Awake()
	{
		CoinsHandler.CoinPicS = this.CoinPic;
		CoinsHandler.CantBuyUpgradeTextS = this.CantBuyUpgradeText;
		for (int i = 0; i < CoinsHandler.Item.Length; i++)
		{
			CoinsHandler.Item[i] = PlayerPrefs.GetInt("CoinsItem_" + i);
		}
		CoinsHandler.CoinsTotal = PlayerPrefs.GetInt("CoinsTotal");
		// Every scene load starts a new wave score.
		CoinsHandler.CurScore = 0;

		// The upgrade screen sits on the right half of the screen.
		CoinsHandler.FrameR = new Rect(Screen.width * 0.55f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f);
		CoinsHandler.TextR = new Rect(Screen.width * 0.58f, Screen.height * 0.2f, Screen.width * 0.34f, Screen.height * 0.35f);
		CoinsHandler.CostR = new Rect(Screen.width * 0.6f, Screen.height * 0.57f, Screen.width * 0.15f, Screen.height * 0.1f);
		CoinsHandler.CoinR = new Rect(Screen.width * 0.76f, Screen.height * 0.57f, Screen.height * 0.1f, Screen.height * 0.1f);
		CoinsHandler.BuyR = new Rect(Screen.width * 0.65f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f);
	}

	public static void BuyItem(int no, int cost)
	{
		CoinsHandler.Item[no]++;
		CoinsHandler.CoinsTotal -= cost;
		CoinsHandler.Save();
	}

	public static void GiveCoin(int n)
	{
		CoinsHandler.CoinsTotal += n;
		PlayerPrefs.SetInt("CoinsTotal", CoinsHandler.CoinsTotal);
	}

	/// <summary>
	/// Ends wave n (1-15): saves, and keeps the wave's best score under "BestScore_n".
	/// </summary>
	public static void EndLevel(int n)
	{
		CoinsHandler.Save();
		if (CoinsHandler.CurScore > PlayerPrefs.GetInt("BestScore_" + n))
		{
			PlayerPrefs.SetInt("BestScore_" + n, CoinsHandler.CurScore);
		}
	}

	/// <summary>
	/// The upgrade screen of a clicked Normal tile. GUI calls, so it may run only from OnGUI.
	/// </summary>
	public static void UpgradeScr(string text, int cost, Texture2D frame, GUIStyle style, int itemNo, string buyText, string notEnoughText)
	{
		GUI.DrawTexture(CoinsHandler.FrameR, frame);
		GUI.Label(CoinsHandler.TextR, text, style);
		GUI.Label(CoinsHandler.CostR, string.Empty + cost, style);
		GUI.DrawTexture(CoinsHandler.CoinR, CoinsHandler.CoinPicS);
		if (GUI.Button(CoinsHandler.BuyR, buyText, style))
		{
			if (cost <= CoinsHandler.CoinsTotal)
			{
				CoinsHandler.BuyItem(itemNo, cost);
			}
			else
			{
				UMMessageLine.ShowMsg(notEnoughText + CoinsHandler.CoinsName[Stat.Lang]);
			}
		}
	}

	private static void Save()
	{
		for (int i = 0; i < CoinsHandler.Item.Length; i++)
		{
			PlayerPrefs.SetInt("CoinsItem_" + i, CoinsHandler.Item[i]);
		}
		PlayerPrefs.SetInt("CoinsTotal", CoinsHandler.CoinsTotal);
	}
}
