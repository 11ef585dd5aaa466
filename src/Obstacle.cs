/*
 * Moves an obstacle ahead again once the player is 100 units past it, into a random lane, and
 * nudges it forward while it overlaps other obstacles or wood.
 */
using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour
{
	private Transform player;
	private float cutoffZ;
	private int RandomX;
	private float RandomZ;
	private int[] coinPos = {10,0,-10};

	
	void Start()
	{
		// The player is read one second after start; until then Update does nothing.
		StartCoroutine(wait());
	}
	
	
	void Update()
	{
		if(player)
		{
			cutoffZ=player.transform.position.z - 100;
			
			if(cutoffZ>transform.position.z)
			{
				RandomX = Random.Range(0,3);
				// The integer overload gives 500 to 999, so the obstacle lands 400 to 899 units
				// ahead of the player.
				RandomZ = Random.Range(500,1000);
				transform.position=new Vector3(coinPos[RandomX], transform.position.y, cutoffZ+RandomZ); 
			}
		}
	}
	
	void OnTriggerStay(Collider cols)
	{
		if(cols.tag == "Obstacle" )
		{
			transform.position = transform.position + new Vector3(0,0,30);
		}
		if(cols.tag == "Wood" )
		{
			transform.position = transform.position + new Vector3(0,0,40);
		}
	}
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(1);
		player=LoopTrackCs.looptrackCs.Player;
	}
}
