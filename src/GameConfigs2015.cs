using UnityEngine;
using System.Collections;

public class GameConfigs2015 : MonoBehaviour
{
	public static GameConfigs2015 mee;
	private GameObject adFreeButton;
	
	void Awake()
	{
		mee = this;
	}
	
	/// <summary>
	/// Finds the ad-free button by name once (a hidden one can't be found again) and shows or hides it.
	/// </summary>
	public void adFreeButtonFindAndSetAvtive(bool show)
	{
		if(!adFreeButton)
		{
			adFreeButton = GameObject.Find("adFreeBTN");
		}
		if(adFreeButton)
		{
			adFreeButton.SetActive(show);
		}
	}
	
	public static void shareNew()
	{
		Application.OpenURL("YOUR_SHARE_URL");
	}
}
