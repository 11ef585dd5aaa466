using UnityEngine;
using System.Collections;

/// <summary>
/// Game-wide settings: the game is built for phones; the ad-free button shows on the menu page only.
/// </summary>
public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static bool ForMobile = true;
	public static int MENU_page = 1;
	public static int OTHER_page = 2;
	
	void Awake()
	{
		mee = this;
	}
	
	public void runActions(int page)
	{
		GameConfigs2015.mee.adFreeButtonFindAndSetAvtive(page == MENU_page);
	}
	
	public static void moreGames()
	{
		Application.OpenURL("YOUR_MORE_GAMES_URL");
	}
}
