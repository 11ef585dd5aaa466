using UnityEngine;
using System.Collections;

/// <summary>
/// The loading ring: it turns while needAnim is set.
/// </summary>
public class circLoader : MonoBehaviour
{
	public static circLoader mee;
	public bool needAnim;
	
	void Awake()
	{
		mee = this;
	}
	
	void Update()
	{
		if(needAnim)
		{
			transform.Rotate(0,0,-360 * Time.deltaTime);
		}
	}
}
