/*
 * Follows the player with the camera while the run lasts and reports distance. Each frame it eases
 * toward a point 5 up and distance behind the target, then eases again toward a height that stays
 * fixed while the player is airborne. The distance label shows z travelled divided by 10. Once the
 * player's StopRun is set, it saves a new best distance to PlayerPrefs, lifts the camera once and
 * plays the drops effect. The player script reaches its particle objects through the static mee.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour
{
	public Transform target;
	public GUIText _distance;
	public float distance = 14.43f;
	public float height = -4.3f;
	public float damping = 7;
	public GameObject dropsEffect;
	public bool smoothRotation = true;
	public float rotationDamping = 7;
	public float smooth1 = 6.0f;
	
	public GameObject magnetIcon;
	public GameObject PoweUp;
	public static SmoothFollowCs mee=null;
	private Transform wantedRot;
	private Quaternion wantedRot2;
	public GUIText BoosterTimer;
	public Transform[] coinPathPoints;
	
	private bool failed = false;
	
	public int distanceTraveled = 0;
	private float startPoint;
	private GameObject gm;
	/// <summary>
	/// Static, so it counts Start calls across scene loads. Only the first load measures from the
	/// camera's own start z.
	/// </summary>
	private static int loadCount;
	
	public bool runOnGround;
	public bool runOnballs;
	public bool onTop;
	
	private Vector3 requiredPos;
	private bool airHeightTaken=false;
	private float airHeight;
	
	public Transform rightRot; 
	public Transform leftRot;
	public Transform midRot;
	
	public ParticleEmitter coinBoxEffect;
	public ParticleEmitter DressChangeeffect;
	public GameObject DressChangeeffect2;
	public GameObject keyparticles;
	public GameObject Magnetparticles;
	
	private float PlayerX=0;
	private float Tilt=0;
	
	private string dateStr;
	private string[] result;
	private int lastDate;
	private int BestDistance;
	
	void Start () 
	{
		BoosterTimer.gameObject.SetActive(false);
		if(PlyerMStright.playerStraight)
		{
			PlyerMStright.playerStraight.StopRun=false;
		}
		mee=this;
		runOnGround=true;
		_distance.fontSize = Screen.width/18;
		startPoint = transform.position.z;
		loadCount ++;
		wantedRot = midRot;
	}
	void Update () 
	{
		Tilt=Input.acceleration.x;
		if (!target)
		{
			// Looks the target up by name when unassigned. If no object has that name, reading
			// .transform throws.
			target = GameObject.Find("AJ").transform;
		}
		if (target && PlyerMStright.playerStraight)
		{
			if(PlyerMStright.playerStraight.StopRun==false)
			{
				// A point 5 above and distance behind the target, in the target's own space.
				Vector3 wantedPosition = target.TransformPoint(0, 5, -distance) ;
				transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
				
				if(PlyerMStright.playerStraight.isGround==true)
				{
					airHeightTaken=false;
					// Eases toward a point 0.5 below the current height and 4.5 in front of the
					// wanted z, at four times the damping rate.
					requiredPos= Vector3.Lerp (transform.position, new Vector3(transform.position.x,transform.position.y-0.5f,wantedPosition.z-4.5f), Time.deltaTime * damping*4 );
				}
				else
				{
					// The takeoff height is captured once per airborne stretch and then held, so
					// the camera does not bob with the jump.
					if(!airHeightTaken)
					{
						airHeight=transform.position.y-0.5f;
						airHeightTaken=true;
					}
					requiredPos= Vector3.Lerp (transform.position, new Vector3(transform.position.x,airHeight,wantedPosition.z-4.5f), Time.deltaTime * damping*4 );
				}
				transform.position = requiredPos;
				
				if(PlyerMStright.boosterEnabled==true)
				{
					BoosterTimer.gameObject.SetActive(true);
					BoosterTimer.text="Booster Time : " + Mathf.Round(PlyerMStright.playerStraight.boosttime);
				}
				if(Input.GetKeyDown(KeyCode.A))
				{
					wantedRot = leftRot;
				    wantedRot2 = transform.rotation * Quaternion.Euler(0,10,0);
				   PlayerX=-1;
				}
				
				if(Input.GetKeyDown(KeyCode.D))
				{
					wantedRot = rightRot;
				    wantedRot2 = transform.rotation * Quaternion.Euler(0,-10,0);
				   PlayerX=1;
				}
				// On the first load, 250 units past the start gives 25. Later loads assume a start
				// at z 1200, so z 1450 also gives 25.
				if(loadCount==1)
				{
					distanceTraveled = Mathf.RoundToInt((transform.position.z - startPoint)/10);
				}
				else
				{
					distanceTraveled = Mathf.RoundToInt(transform.position.z/10 - 120);
				}
				_distance.text  = distanceTraveled.ToString();
				
				dropsEffect.particleSystem.Stop();
			}
			else
			{
				distanceFun();
				// failed limits the lift to y 8 and the 10-unit step back to the first stopped
				// frame, and the lift happens only in ground mode.
				if(!failed)
				{
					if(runOnGround)
					{
						transform.position = new Vector3 (transform.position.x,8,transform.position.z-10);
					}
					
					failed = true;
				}
				
				if(!dropsEffect.particleSystem.isPlaying)
				{
					dropsEffect.particleSystem.Play();
				}
			}
		}
	
	}
	
	  void distanceFun()
	{
	 // Keeps the larger of the saved and current distances. This runs on every stopped frame.
	 if(distanceTraveled>PlayerPrefs.GetInt(GameEnums.Distance))
		{
			PlayerPrefs.SetInt(GameEnums.Distance,distanceTraveled);
		}
	}
	void SmoothLookAt()
	{
		Vector3 relative = target.position - transform.position;
		Quaternion wantedRot = Quaternion.LookRotation(relative, Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation, wantedRot, smooth1 * Time.deltaTime);
	}
}
