using UnityEngine;

/// <summary>
/// Nothing here shows a web view, so ismoreGamesShowing stays false.
/// </summary>
public class WebViewTest : MonoBehaviour
{
	public static bool ismoreGamesShowing = false;
}
