/*
 * Holds static string fields whose values other code shares by name, plus a five-entry charDress
 * array; nothing here reads them.
 */
using UnityEngine;

public static class GameEnums
{
        
	
		/// <summary>
		/// These fields are static but neither const nor readonly, so any code can reassign one at
		/// runtime and change the value everyone else reads.
		/// </summary>
		public static	string Distance = "Distanceata";
		public static	string Coins = "CoinsEarned";
		public static	string Char2Unlocked="char2data";
		public static	string Char3Unlocked="char3data";
		public static	string IsAppStart="something";
		public static	string Keys="Keys";
		public static	string TotalUnlockedChars="totalCharsUnlocked";
		public static	string char1dress="1bafqqad1aaqfaaqaada2adsa";
		public static	string char2dress="1sddqxaqaf2daa";
		public static	string char3dress="1axdqdaqa2dfsa";
		public static	string char4dress="1adxdqaafq2dsa";
		public static	string char5dress="1adsdqafaq2dxa";
		
		public static	string charDressStatus1="charDaraae1asqq2aaafaqsSqtdaatus1";
		public static	string charDressStatus2="charDaraes2f1qqsStdatus2";
		public static	string charDressStatus3="charDraessq2fq1Stadtus3";
		public static	string charDressStatus4="charaDraae2ssfqqStdatus4";
		public static	string charDressStatus5="charDareas2sfqqStadtus5";
public static	string lastDateOpened="LastDateAppOpened";
public static	string specialCandies="splCandies";
/// <summary>
/// Five entries, the same count as the char*dress and charDressStatus* fields above.
/// </summary>
public static	string[] charDress={"0","1","3","4","5"}; 
}
