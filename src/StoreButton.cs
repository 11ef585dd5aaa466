using UnityEngine;
using System.Collections;

/// <summary>
/// A buy button of the store (buyBtn1..buyBtn9): a tap on it while the store is open tells
/// Menu_Vallavex which pack to buy.
/// </summary>
public class StoreButton : MonoBehaviour
{
	void Update()
	{
		if(Input.GetMouseButtonDown(0) && Menu_Vallavex.storeOpened && guiTexture.GetScreenRect().Contains(Input.mousePosition))
		{
			Menu_Vallavex.StorebutClicked = true;
			Menu_Vallavex.StorebutClickedName = name;
		}
	}
}
