/*
 * Keeps the Play Games leaderboard and achievement ID strings in static fields, and on mobile
 * builds starts the Play Games plugin in Start and listens for its authentication-success event.
 * That event sets the static isSignG flag, which other code can read to learn whether sign-in
 * succeeded. OnDisable removes the same handler under the same ForMobile check.
 */
using UnityEngine;
using P31RestKit;
public class GSConfig : MonoBehaviour
{
	/// <summary>
	/// Being static, it stays true for the rest of the session once any instance sees a successful
	/// sign-in, and nothing here sets it back to false.
	/// </summary>
	public static bool isSignG=false;
	
	public static string LB_1 = "YOUR_LEADERBOARD_ID";
	
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	public static string ACH_6 = "YOUR_ACHIEVEMENT_ID_6";
	public static string ACH_7 = "YOUR_ACHIEVEMENT_ID_7";
	public static string ACH_8 = "YOUR_ACHIEVEMENT_ID_8";
	public static string ACH_9 = "YOUR_ACHIEVEMENT_ID_9";
	public static string ACH_10 = "YOUR_ACHIEVEMENT_ID_10";
	public static string ACH_11 = "YOUR_ACHIEVEMENT_ID_11";
	public static string ACH_12 = "YOUR_ACHIEVEMENT_ID_12";
	public static string ACH_13 = "YOUR_ACHIEVEMENT_ID_13";
	public static string ACH_14 = "YOUR_ACHIEVEMENT_ID_14";
	public static string ACH_15 = "YOUR_ACHIEVEMENT_ID_15";
	public static string ACH_16 = "YOUR_ACHIEVEMENT_ID_16";
	public static string ACH_17 = "YOUR_ACHIEVEMENT_ID_17";
	public static string ACH_18 = "YOUR_ACHIEVEMENT_ID_18";
	public static string ACH_19 = "YOUR_ACHIEVEMENT_ID_19";
	public static string ACH_20 = "YOUR_ACHIEVEMENT_ID_20";
	
	void Start()
	{
		if(gameConfigs.ForMobile)
		{   
			PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID", true, true, true);
			// Both the subscription and its removal in OnDisable are guarded by ForMobile, so on
			// other builds neither runs and they stay paired.
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		}
		
		
	}
	void Update()
	{}
	
	void OnDisable()
	{
		if(gameConfigs.ForMobile)
		{   
		
			GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		}	
	}
	
	void authenticationSucceededEvent( string param )
	{
		isSignG=true;
	}
	public static void checkAchievments()
	{
		if(gameConfigs.ForMobile)
		{   
		}
	}

}
