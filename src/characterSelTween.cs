using UnityEngine;
using System.Collections;

/// <summary>
/// On the runner: shows the model of the character chosen in the menu and hides the others.
/// </summary>
public class characterSelTween : MonoBehaviour
{
	public static string charSelected = "Player1";
	public GameObject[] models;
	
	void Start()
	{
		foreach(GameObject model in models)
		{
			model.SetActive(model.name == charSelected);
		}
	}
}
