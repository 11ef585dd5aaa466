using UnityEngine;
using System.Collections;

/// <summary>
/// The run's coins and the coin doubler's countdown; when the run stops, the coins collected since
/// the last stop join the saved total that the menu shows and spends.
/// </summary>
public class Gui_PlayArea : MonoBehaviour
{
	public static Gui_PlayArea gui;
	public GUITexture coinsDoubler;
	public GUIText coinsDoublerTxt;
	public GUIText coinsTxt;
	public int Coins;
	private int savedCoins;
	
	void Awake()
	{
		gui = this;
	}
	
	void Update()
	{
		coinsTxt.text = Coins.ToString();
		if(PlyerMStright.playerStraight && PlyerMStright.playerStraight.StopRun && Coins > savedCoins)
		{
			PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) + Coins - savedCoins);
			savedCoins = Coins;
		}
	}
}
