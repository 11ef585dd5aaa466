/*
 * Pushes this object 20 units along z during each physics step in which it overlaps any collider
 * not tagged Ground, and zeroes the player's velocity on Obstacle contact.
 */
using UnityEngine;
using System.Collections;

public class Booster : MonoBehaviour 
{
	Ray ray;
	RaycastHit hit;
public static	bool checkRayCast;
	void Start () 
	{

			
	}
	
	void OnTriggerStay(Collider cols)
	{
		if(cols.tag=="Obstacle")
		{
			
			transform.position+=new Vector3(0,0,20);
		    PlyerMStright.playerStraight.PlayerVelocity=0;
		}
		// An Obstacle also passes this check, so each step it touches one the object moves 40
		// units in total.
		if(cols.tag!="Ground")
		{
			
			transform.position+=new Vector3(0,0,20);
		}
	}
	IEnumerator stopRayCast()
	{
		yield return new WaitForSeconds(1f);
		checkRayCast=false;
	}
}
