/*
 * Draws one shop upgrade with IMGUI while Stat.MenState equals ShowOnMenState, reading and raising
 * levels in CoinsHandler.Item[UpgradeItemNo]. Start scales the price to the current level and
 * computes all screen rectangles once from InsertPoint, Size and the screen size. In the Normal
 * style, each instance is one level tile that opens CoinsHandler.UpgradeScr when clicked, and the
 * static UpgradeIDS decides which tile shows its screen. In the Simple style, it is a bar with
 * level pips and a buy button that calls CoinsHandler.BuyItem directly.
 */
using UnityEngine;
using System;

public enum UpgradeSys { Normal, Simple }

[Serializable]
public class UniUpgrade : MonoBehaviour
{
    public int UpgradeID;
	/// <summary>
	/// Shared by all instances: the ID of the Normal tile clicked last.
	/// </summary>
	[NonSerialized]
	public static int UpgradeIDS;
	/// <summary>
	/// x is the level this tile sells in the Normal style and y is the top level; the Simple style
	/// compares the item's level with y.
	/// </summary>
	public Vector2 UpgrLvlAndMaxLvl;
	public int ShowOnMenState;
	public int UpgradeItemNo;
	/// <summary>
	/// Base price set in the inspector; Start multiplies it by the next level.
	/// </summary>
	public int UpgradeCost;
	/// <summary>
	/// Indexed by Stat.Lang, 0 or 1, like NotEnoughText and BuyText below.
	/// </summary>
	public string[] UpgradeText = new string[2];
	[NonSerialized]
	public static GUIStyle EmtyGUI;
	public GUIStyle ButtonStyle;
	[NonSerialized]
	public static Texture2D CoinPic;
	private Rect CoinsAfterPrise;

	public Texture2D Ramka;
	public Texture2D UpgradeButton;
	/// <summary>
	/// x is the item index a Normal tile requires (-1 for none), and y is the level that item must
	/// reach.
	/// </summary>
	public Vector2 PreviousSkillAndLvl;
	/// <summary>
	/// Last read level of the prerequisite; -1 until one is read.
	/// </summary>
	private int PreviousCheck = -1;

	private bool ShowUpgrScr;
	public Vector2 InsertPoint;
	private Rect PlaceForThis;
	private Rect CostR;
	private Rect CostR1;
	private Rect ShowLvlR;
	public Texture2D UpgradeItemIcon;
	public Texture2D UpgradeEachLevel;
	public float Size = 0.1f;
	public UpgradeSys UpgradeSystem;
	/// <summary>
	/// The Simple style uses the first three entries for level pips.
	/// </summary>
	private Rect[] UpgradeQads = new Rect[5];

	private string[] NotEnoughText = new string[2];
	private string[] BuyText = new string[2];

	public virtual void Start()
	{
		// The price is base × (level + 1): a base of 100 costs 100 at level 0 and 300 at level 2.
		this.UpgradeCost *= CoinsHandler.Item[this.UpgradeItemNo] + 1;
		this.NotEnoughText[0] = "Not enough of ";
		this.NotEnoughText[1] = "Недостаточно ";
		this.BuyText[0] = "Buy";
		this.BuyText[1] = "Купить";
		// 9% of the screen height, for example 97 on a 1080-pixel screen.
		this.ButtonStyle.fontSize = (int) (Screen.height * 0.09f);
		UniUpgrade.EmtyGUI = Stat.EmptyGUI;
		UniUpgrade.CoinPic = CoinsHandler.CoinPicS;
		// Width and height both use Screen.width, so the tile stays square: Size 0.1 on a
		// 1920-wide screen gives 192 × 192.
		this.PlaceForThis = new Rect(Screen.width * this.InsertPoint.x, Screen.height * this.InsertPoint.y, Screen.width * this.Size, Screen.width * this.Size);
		if (this.UpgradeSystem == UpgradeSys.Normal)
		{
			this.ShowLvlR = new Rect(Screen.width * this.InsertPoint.x, Screen.height * (this.InsertPoint.y * 1.05f), Screen.width * (this.Size / 3), Screen.width * (this.Size / 2.5f));
		}

		if (this.UpgradeSystem == UpgradeSys.Simple)
		{
			this.ShowLvlR = new Rect(Screen.width * (this.InsertPoint.x - 0.01f), Screen.height * this.InsertPoint.y, Screen.width * this.Size * 4.5f, Screen.width * this.Size);
		}

		if (this.UpgradeSystem == UpgradeSys.Normal)
		{
			this.CostR = new Rect(Screen.width * (this.InsertPoint.x * 1.02f), Screen.height * (this.InsertPoint.y + this.Size * 1.3f), Screen.width * this.Size, Screen.width * (this.Size / 2.5f));
		}

		if (this.UpgradeSystem == UpgradeSys.Simple)
		{
			// In the Simple style, the price, coin and buy rectangles sit at x positions taken
			// from Size alone, not from InsertPoint.x.
			this.CostR = new Rect(Screen.width * this.Size * 3.9f, Screen.height * (this.InsertPoint.y + this.Size / 3), Screen.width * this.Size / 2, Screen.width * this.Size / 2);
			this.CostR1 = new Rect(Screen.width * this.Size * 3.4f, Screen.height * (this.InsertPoint.y + this.Size / 3), Screen.width * this.Size / 2, Screen.width * this.Size / 2);
			// Pips are half a tile wide and follow the icon at steps of Size / 2.
			this.UpgradeQads[0] = new Rect(Screen.width * (this.InsertPoint.x + this.Size), Screen.height * this.InsertPoint.y, Screen.width * this.Size / 2, Screen.width * this.Size);
			this.UpgradeQads[1] = new Rect(Screen.width * (this.InsertPoint.x + this.Size * 1.5f), Screen.height * this.InsertPoint.y, Screen.width * this.Size / 2, Screen.width * this.Size);
			this.UpgradeQads[2] = new Rect(Screen.width * (this.InsertPoint.x + this.Size * 2.0f), Screen.height * this.InsertPoint.y, Screen.width * this.Size / 2, Screen.width * this.Size);
		}

		if (this.UpgradeSystem == UpgradeSys.Normal)
		{
			this.CoinsAfterPrise = new Rect(Screen.width * (this.InsertPoint.x + this.Size / 1.8f), Screen.height * (this.InsertPoint.y + this.Size * 1.3f), Screen.width * (this.Size / 2.5f), Screen.width * (this.Size / 2.5f));
		}

		if (this.UpgradeSystem == UpgradeSys.Simple)
		{
			this.CoinsAfterPrise = new Rect(Screen.width * this.Size * 4.5f, Screen.height * (this.InsertPoint.y + this.Size / 3), Screen.width * this.Size / 2, Screen.width * this.Size / 2);
		}
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// All drawing and click handling for this upgrade happens here and in UpgradeStats.
	/// </summary>
	public virtual void OnGUI()
	{
		if (this.ShowOnMenState == Stat.MenState)
		{
			if (this.UpgradeSystem == UpgradeSys.Normal)
			{
				// A Normal tile is buyable only when the item is one level below it.
				if (CoinsHandler.Item[this.UpgradeItemNo] + 1 == this.UpgrLvlAndMaxLvl.x)
				{

					if (!(this.PreviousSkillAndLvl.x <= -1))
					{
						this.PreviousCheck = CoinsHandler.Item[(int) this.PreviousSkillAndLvl.x];
					}

					if (this.PreviousSkillAndLvl.x == -1 && !(this.UpgrLvlAndMaxLvl.x <= CoinsHandler.Item[this.UpgradeItemNo]))
					{
						this.UpgradeStats(0);
					}

					// With a prerequisite, the tile opens once that item is at level y or more
					// and is non-zero. PreviousCheck keeps its last value across frames.
					if (this.PreviousCheck != 0 && this.PreviousCheck >= this.PreviousSkillAndLvl.y)
					{
						this.UpgradeStats(0);
					}
				}

				// The top-level tile shows "Max" once the item has reached it.
				if (CoinsHandler.Item[this.UpgradeItemNo] == this.UpgrLvlAndMaxLvl.x && this.UpgrLvlAndMaxLvl.x == this.UpgrLvlAndMaxLvl.y)
				{
					this.UpgradeStats(1);
				}
			}

			if (this.UpgradeSystem == UpgradeSys.Simple)
			{
				GUI.DrawTexture(this.ShowLvlR, this.Ramka);

				// Shows "Max" when the item is at or above y, or when x is not below y.
				if (CoinsHandler.Item[this.UpgradeItemNo] >= this.UpgrLvlAndMaxLvl.y || !(this.UpgrLvlAndMaxLvl.x < this.UpgrLvlAndMaxLvl.y))
				{
					GUI.Label(this.CostR1, "Max", this.ButtonStyle);
				}
				else
				{
					GUI.Label(this.CostR1, string.Empty + this.UpgradeCost, this.ButtonStyle);
					GUI.DrawTexture(this.CostR, UniUpgrade.CoinPic);
					GUI.DrawTexture(this.CoinsAfterPrise, this.UpgradeButton);
					// The invisible button sits on top of the buy texture and makes it clickable.
					if (GUI.Button(this.CoinsAfterPrise, string.Empty, UniUpgrade.EmtyGUI))
					{
						if (this.UpgradeCost <= CoinsHandler.CoinsTotal)
						{
							CoinsHandler.BuyItem(this.UpgradeItemNo, this.UpgradeCost);
							// The cost follows Start's rule, base x (level + 1); the current price is
							// base x level now, so 100 after buying level 1 becomes 200, then 300
							// after level 2.
							this.UpgradeCost = this.UpgradeCost / CoinsHandler.Item[this.UpgradeItemNo] * (CoinsHandler.Item[this.UpgradeItemNo] + 1);
						}
						else
						{
							// Shown when coins are short; nothing is spent.
							UMMessageLine.ShowMsg(CoinsHandler.CantBuyUpgradeTextS[Stat.Lang]);
						}
					}
				}

				if (this.UpgradeItemIcon != null)
				{
					GUI.DrawTexture(this.PlaceForThis, this.UpgradeItemIcon);
				}

				// Up to three pips, one per level bought; levels above 3 add no more.
				if (CoinsHandler.Item[this.UpgradeItemNo] > 0)
				{
					GUI.DrawTexture(this.UpgradeQads[0], this.UpgradeEachLevel);
				}

				if (CoinsHandler.Item[this.UpgradeItemNo] > 1)
				{
					GUI.DrawTexture(this.UpgradeQads[1], this.UpgradeEachLevel);
				}

				if (CoinsHandler.Item[this.UpgradeItemNo] > 2)
				{
					GUI.DrawTexture(this.UpgradeQads[2], this.UpgradeEachLevel);
				}

				// Clicking the bar shows the upgrade's description.
				if (GUI.Button(this.ShowLvlR, string.Empty, UniUpgrade.EmtyGUI))
				{
					UMMessageLine.ShowMsg(this.UpgradeText[Stat.Lang]);
				}
			}
		}
	}

	/// <summary>
	/// Must run inside OnGUI. Mode 0 draws a buyable tile with its level and price and can open the
	/// purchase screen; mode 1 draws "Max".
	/// </summary>
	public virtual void UpgradeStats(int Mode)
	{

		GUI.DrawTexture(this.PlaceForThis, this.Ramka);

		if (Mode == 0)
		{
			GUI.DrawTexture(this.ShowLvlR, this.Ramka);
			GUI.Label(this.ShowLvlR, string.Empty + this.UpgrLvlAndMaxLvl.x);
		}

		if (this.UpgradeItemIcon != null)
		{
			GUI.DrawTexture(this.PlaceForThis, this.UpgradeItemIcon);
		}

		if (Mode == 0)
		{
			GUI.Label(this.CostR, string.Empty + this.UpgradeCost);
			GUI.DrawTexture(this.CoinsAfterPrise, UniUpgrade.CoinPic);
			// Clicking claims UpgradeIDS, so any other tile's open screen stops drawing.
			if (GUI.Button(this.PlaceForThis, string.Empty, UniUpgrade.EmtyGUI))
			{
				this.ShowUpgrScr = true;
				UniUpgrade.UpgradeIDS = this.UpgradeID;
			}
		}
		else
		{
			GUI.Label(this.CostR, "Max");
		}

		// Only a buyable tile shows the screen. ShowUpgrScr is never reset here, so a tile clicked
		// earlier shows its screen again once UpgradeIDS returns to its ID.
		if (Mode == 0 && this.ShowUpgrScr == true && UniUpgrade.UpgradeIDS == this.UpgradeID)
		{

			CoinsHandler.UpgradeScr(this.UpgradeText[Stat.Lang], this.UpgradeCost, this.Ramka, this.ButtonStyle, this.UpgradeItemNo, this.BuyText[Stat.Lang], this.NotEnoughText[Stat.Lang]);
		}
	}
}
