using UnityEngine;
using System.Collections;

/// <summary>
/// Loops the track: its pieces span a loop behind and a loop ahead of the runner, so a piece that
/// falls a loop's length behind the Player moves on to a loop's length ahead of it.
/// </summary>
public class LoopTrackCs : MonoBehaviour
{
	public static LoopTrackCs looptrackCs;
	public Transform Player;
	public ParticleEmitter waterDrops;
	public Transform[] tracks;
	public float loopLength = 600;
	
	void Awake()
	{
		looptrackCs = this;
	}
	
	void Update()
	{
		foreach(Transform track in tracks)
		{
			if(Player.position.z - track.position.z > loopLength)
			{
				track.position += new Vector3(0,0,loopLength*2);
			}
		}
	}
}
