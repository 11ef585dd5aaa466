/*
 * Drives the runner across three lanes. Each frame it eases the character's x toward the chosen
 * lane, reads one swipe per press to turn, jump or roll, checks for ground below, counts down
 * power-up timers and holds forward speed. Triggers and collisions collect coins and pickups,
 * record checkpoints and call Fall, which stops the run and loads the retry scene after two
 * seconds unless Restart2 cancels it first. The static playerStraight and the StopRun, isGround
 * and booster flags are read by the camera follower, and SmoothFollowCs.mee and Gui_PlayArea.gui
 * must be set before pickups are touched.
 */
using UnityEngine;
using System.Collections;



public class PlyerMStright : MonoBehaviour {
	
	private float force = 1000;
	public float speed = 1;
	private Vector3 axis = Vector3.up;
	public GameObject Coineffect;
	public float rotationSpeed=10;
	/// <summary>
	/// Lane index into positionArray: 0 is left, 1 middle and 2 right. Turns clamp it to this
	/// range.
	/// </summary>
	private int currentIndex =1;
	public float PlayerVelocity=100;
	private float minimumDrag=20;
	private int tapDistance;
	public float boosttime = 8;
	
	public AudioClip fallClip;
	public AudioClip PowerUpClip;
	public AudioClip magnetClip;
	public AudioClip coinClip;
	public AudioClip jumpClip;
	public AudioClip runClip;
	public AudioClip slideClip;
	public AudioClip loopcoinClip;
	public GameObject bodyMesh;
	public Material[] bodyMatArray;
	
	private GameObject testCoin;
	
	private GameObject PoweUp;
	
	private float spee=1;
	
	private AnimationManager animationManager;
	public Animator anim;
	
	public Transform center;
	
	public static PlyerMStright playerStraight;
	private int turnRight=0;
	private int turnLeft=0;
	
	public GameObject L;
	public GameObject R;
	
	
	public bool StopRun;
	public bool isGround;
	private Vector3[] positionArray;
	private Ray ray;
	
	private LoopTrackCs lt;
	private bool moveIt=true;
	
	private bool feltDown=false;
	public ParticleEmitter waterPartcls;
	private float dragX;
	private float dragY;
	private float dragLengthX;
	private float dragLengthY;
	private bool canPlayerMove=false;
	
	public bool StrightMove;
	public bool RightMove;
	public bool LeftMove;
	
	private Vector3 fallPos;
	
	private bool isRestarted=false;
	public static bool runningfirst=false;
	private bool activeInput=false;
	private Vector2 currentPos;
	public GameObject myplayer;
	
	private bool InAir = false;
	private float maxJumpHeight=10;
	private float jumpSpeed=7;
	private float fallSpeed=12;
	private float groundHeight=0;
	private Vector3 groundPos;
	public bool inputJump= false;
	private float tempBoosterSpeed=0;
	public static bool boosterEnabled;
	
	public bool coinsDoubleEnabled= false;
	public float magnettime=10;
	public float coinsDoubleTime=10;
	
	private Vector3 playerRestore;
	private Vector3 playerRestore2;
	private int restoreIndex=0;
	/// <summary>
	/// Subtracted from a collected pickup's position, moving it 100 units back along z instead of
	/// disabling it.
	/// </summary>
	private Vector3 powerUpsAway=new Vector3 (0,0,100);
	
	private bool playlooptrack = false;
	
	
	public static int AlldressfromEnum= 0;
	public static bool magnetEnabled=false;
	
	public float playerY=0;
	private float currentCoinsYPos;
	private float currentPlayerSpeed=0;
	
	public static bool gototry = false;
	
	void Start () 
	{
		// Overrides whatever boosttime was set in the inspector.
		boosttime = 10;
		Time.timeScale = 1;
		StopRun = false;
		// Lane x positions are -11, 0 and 11. Update reads only the x of each entry.
		positionArray = new Vector3[] { new Vector3(-11,myplayer.transform.position.y,myplayer.transform.position.z), new Vector3(0,myplayer.transform.position.y,myplayer.transform.position.z), new Vector3(11,myplayer.transform.position.y,myplayer.transform.position.z) };
		playerStraight = this;
		tapDistance = Screen.width/20;
		// The swipe threshold scales with screen width; a 1080-pixel screen gives 36 pixels.
		minimumDrag = Screen.width/30;
		// LoopTrackCs.looptrackCs must already be set when this Start runs.
		waterPartcls=LoopTrackCs.looptrackCs.waterDrops;
		feltDown = false;
		
		testCoin = GameObject.FindGameObjectWithTag("Coin");
		
		RightMove=false;
		LeftMove=false;
		StrightMove=true;
	}
	
	// Update is called once per frame
	
	void Update () 
	{
		if(StopRun==false)
		{
			if (moveIt)
			{
				// Only x is eased. At 60 fps the factor 5 × 1/60 closes about a twelfth of the gap
				// per frame.
				myplayer.transform.position = Vector3.Lerp (myplayer.transform.position, new Vector3(positionArray[currentIndex].x,myplayer.transform.position.y,myplayer.transform.position.z), 5.0f * Time.deltaTime);
			}
			if (Input.GetMouseButtonDown(0)) 
			{			
				// A new press re-arms gesture reading and sets the drag origin.
				canPlayerMove=true;
				currentPos=Input.mousePosition;
			}
			if (Input.GetMouseButton(0) ) 
			{	
				dragX= Input.mousePosition.x-currentPos.x; 
				dragY= Input.mousePosition.y-currentPos.y;
				
				// dragLengthX and dragLengthY are absolute values used to pick the dominant axis.
				if(dragX<0)
				{
					dragLengthX=-1*dragX;
				}
				else
				{
					dragLengthX=dragX;
				}
				
				if(dragY<0)
				{
					dragLengthY=-1*dragY;
				}
				else
				{
					dragLengthY=dragY;
				}
				
				
				if(canPlayerMove==true)
				{
					// Horizontal wins only when strictly longer, so a tie goes to the vertical
					// test. A drag of (-50, 20) against a threshold of 36 is a left turn.
					if(dragLengthX>dragLengthY)
					{
						
						if(dragLengthX>minimumDrag)
						{
							if(dragX<0)
							{
								LeftTurn();
								// Clearing canPlayerMove stops gesture reading until the button is
								// released or pressed again, so one long drag triggers one action.
								canPlayerMove=false;
							}
							else
							{
								canPlayerMove=false;
								RightTurn();
							}
						}
					}
					
					else if(dragLengthY>minimumDrag)
					{
					
						// A downward drag rolls and an upward drag jumps.
						if(dragY<0)
						{
							Roll();
							canPlayerMove=false;
						}
						else  
						{		
							Jump();
							canPlayerMove=false;
						}
					}
			   }
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				canPlayerMove=true;
			}
			isGround = false;
			RaycastHit hit;
			// Casts a ray of length 4 straight down from the character. Only a collider tagged
			// Ground counts, so standing on anything else leaves isGround false.
			if (Physics.Raycast(myplayer.transform.position, -transform.up, out hit, 4f)) 
			{
				Debug.DrawRay (myplayer.transform.position, -transform.up, Color.red);
				
						if(hit.collider.tag=="Ground")
						{
							isGround=true;
						}
						else
						{
							isGround=false;
						}
			}	
			if(isGround==false)
			{
				
				// Sinking below y -4 off the ground counts as falling into water. Lifting the body
				// to y 40 with gravity off keeps this check from firing again before FallDown
				// calls Fall 0.1 seconds later.
				if(transform.position.y<-4)
				{
			
					StartCoroutine(FallDown());
					fallPos=myplayer.transform.position-new Vector3(0,2,0);
					waterPartcls.transform.position=fallPos;
					waterPartcls.emit=true ;
					feltDown=true;
					transform.rigidbody.useGravity=false;
					transform.position = new Vector3 (transform.position.x,40,transform.position.z);
					
				}
			}
			if(coinsDoubleEnabled==true)
			{
				// Counts down in seconds, and the label shows the truncated value, so 9.98 seconds
				// left shows 9. On expiry the timer returns to 10 for the next pickup.
				coinsDoubleTime-=Time.deltaTime;
				Gui_PlayArea.gui.coinsDoubler.gameObject.SetActive(true);
				Gui_PlayArea.gui.coinsDoublerTxt.gameObject.SetActive(true);
				Gui_PlayArea.gui.coinsDoublerTxt.text=((int)coinsDoubleTime).ToString();
				if(coinsDoubleTime<=0)
				{
					coinsDoubleEnabled=false;
					coinsDoubleTime=10;
					Gui_PlayArea.gui.coinsDoubler.gameObject.SetActive(false);
					Gui_PlayArea.gui.coinsDoublerTxt.gameObject.SetActive(false);
				}
			}
			if(magnetEnabled==true)
			{
					// The magnet lasts magnettime seconds, which is reset to 10 both here on
					// expiry and on pickup.
					magnettime-=Time.deltaTime;
					if(magnettime<=0)
					{
						magnetEnabled=false;
						magnettime=10;
					}
			}
			
			if(StrightMove==true)
			{
				// Forward speed is forced every frame while the vertical component is kept, so
				// gravity and jump forces still act on y.
				rigidbody.velocity=new Vector3(0,rigidbody.velocity.y,PlayerVelocity);
			}
		}
	}
	
	IEnumerator FallDown()
	{
		yield return new WaitForSeconds(0.1f);
		audio.clip=fallClip;
		audio.Play();
		waterPartcls.emit=false;
		Fall();
		
	}
	
	
	void RightTurn()
	{
		if (isGround==true)
		{
			// A lane change made on the ground adds a small hop.
			rigidbody.AddForce(Vector3.up*15000);
		}
		currentIndex++;
		// Clamps the index to 0 through 2. Turning right from lane 2 stays in lane 2 but still
		// hops and animates.
		if (currentIndex <= 0)
		{
			currentIndex = 0;
		}
		if (currentIndex >= 2)
		{
			currentIndex = 2;
		}
		anim.SetBool("RightTurn",true);
		// comeDown clears the turn flag after 0.2 seconds unless the run has stopped.
		StartCoroutine(comeDown(0.2f));
	}
	
	void LeftTurn()
	{
		if (isGround==true)
		{
			rigidbody.AddForce(Vector3.up*15000);
		}
		currentIndex--;
		if (currentIndex <= 0)
		{
			currentIndex = 0;
		}
		if (currentIndex >= 2)
		{
			currentIndex = 2;
		}
		anim.SetBool("LeftTurn",true);
		StartCoroutine(comeDown(0.2f));
	}
	
	void Jump()
	{
		// A jump needs ground contact and no active booster.
		if(isGround==true && boosterEnabled!=true)
		{
			audio.volume=0.4f;
			audio.PlayOneShot(jumpClip);
			rigidbody.AddForce(Vector3.up*32000);
			if(StopRun==false)
			{
				anim.SetBool("Jump",true);
			}
			// The Jump flag stays set for 0.47 seconds.
			StartCoroutine(comeDown(0.47f));
		}
	}
	
	void Roll()
	{
		if(boosterEnabled!=true)
		{
			audio.PlayOneShot(slideClip);
			// In the air a roll pushes the body down hard. On the ground it sets Roll for 0.8
			// seconds, which is what lets the player pass SlideObstacle triggers. A turn's
			// comeDown also clears Roll, so turning mid-roll ends it early.
			if(isGround!=true)
			{
				rigidbody.AddForce(Vector3.down*30000);
			}
			else
			{
				anim.SetBool("Roll",true);
				StartCoroutine(SlideDown(0.8f));
			}
		}
	}
	
	public void Fall()
	{
		// Setting StopRun freezes input, movement and timers in Update and makes comeDown skip its
		// reset, so Dead stays set.
		StopRun=true;
		magnetEnabled=false;
		rigidbody.AddForce(new Vector3(0,0,-40000));
		anim.SetBool("Dead",true);
		
		anim.SetBool("Jump",false);
		anim.SetBool("LeftTurn",false);
		anim.SetBool("RightTurn",false);
		anim.SetBool("Roll",false);
		
		rigidbody.velocity = Vector3.zero;
		StartCoroutine(comeDown(0.2f));
		// Started by name so that Restart2 can stop it with StopCoroutine(string), which only
		// affects coroutines started by name.
		StartCoroutine("delayforTryAgain");
	}
	
	
	IEnumerator delayforTryAgain()
	{
		// After two seconds the retry scene loads; calling Restart2 before then cancels it.
		yield return new WaitForSeconds(2);
		anim.SetBool("Dead",false);
	    Application.LoadLevel("TryAgain");
 
	}
	
	public void Restart2()
	{
		// Puts the player back at the last startPoint checkpoint, at y 1 and in its recorded lane,
		// with gravity on again. Before any checkpoint is reached the stored positions are zero,
		// so x goes to 0.
		StopCoroutine("delayforTryAgain");
		isRestarted=true;
		StopRun = false;
		transform.rigidbody.useGravity=true;
		StartCoroutine(comeDown(0.1f));
		transform.position = new Vector3(playerRestore.x,1,playerRestore.z);
		currentIndex=restoreIndex;
		myplayer.transform.position=new Vector3(playerRestore2.x,myplayer.transform.position.y,myplayer.transform.position.z);
		anim.SetBool("Jump",false);
		anim.SetBool("LeftTurn",false);
		anim.SetBool("RightTurn",false);
		anim.SetBool("Roll",false);
		anim.SetBool("Idle",false);
		anim.SetBool("Dead",false);
	}
	
	/// <summary>
	/// Toggles myplayer on and off nTimes times and always ends with it active. Zero or negative
	/// nTimes just activates it.
	/// </summary>
	IEnumerator Blink (int nTimes, float timeOn, float timeOff) 
	{
		while (nTimes>0) 
		{
			myplayer.SetActive(true);
			yield return new WaitForSeconds(timeOn);
			myplayer.SetActive(false);
			yield return new WaitForSeconds(timeOff);
			nTimes--;
		}
		myplayer.SetActive(true);
	}
	
	IEnumerator SlideDown(float time)
	{
		yield return new WaitForSeconds(time);
		anim.SetBool("Roll",false);
	}
	
	//getting character normally
	IEnumerator comeDown(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Skipped once the run has stopped, so a delayed reset cannot clear the Dead state set by
		// Fall.
		if(StopRun==false)
		{
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Dead",false);
		}
		
	}
	
	IEnumerator stoploopsound()
	{
		// Clearing playlooptrack after 0.2 seconds lets the regular coin sound play again.
		yield return new WaitForSeconds(0.2f);
		playlooptrack=false;
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Coin") 
		{
			// With the magnet on, the coin is simply hidden. Otherwise it flies to x+12, y+20,
			// z+80 over one second, fades out from 0.3 seconds and fades back in after 2 seconds
			// while staying active.
			if(magnetEnabled==true)
			{
				col.gameObject.SetActive(false);
			}
			else
			{
				iTween.MoveTo(col.gameObject, iTween.Hash("x", col.transform.position.x+12,"y",col.transform.position.y+20,"z",col.transform.position.z+80, "time", 1,"delay",0));
				iTween.FadeTo(col.gameObject, iTween.Hash("alpha", 0, "time", 0.5f,"delay",0.3f,"easetype","easeincubic"));
				iTween.FadeTo(col.gameObject, iTween.Hash("alpha", 1, "time", 1f,"delay",2f,"easetype","easeincubic"));
			}
			if(!playlooptrack)
			{
				audio.PlayOneShot(coinClip);
			}
			 
			// An active doubler makes each coin worth 2.
			if(coinsDoubleEnabled==false)
			{
				Gui_PlayArea.gui.Coins ++;
			}
			else
			{
				Gui_PlayArea.gui.Coins +=2;
			}
		}
		
		if (col.tag == "Obstacle")
		{
			// An active booster lets the player pass through obstacles.
			if(boosterEnabled==false)
			{
				
				Fall();
			}
			
		}
		
		if(col.tag=="Magnet")
		{
			audio.PlayOneShot(magnetClip);
			magnetEnabled=true;
			magnettime=10;
			// The pickup is moved away rather than disabled, and its particles shut off after 3
			// seconds.
			col.gameObject.transform.position=col.gameObject.transform.position-powerUpsAway;
			SmoothFollowCs.mee.Magnetparticles.SetActive(true);
			Invoke("StopEmitter",3);
		}
		
		if(col.gameObject.name=="MagicBox")
		{
			// A magic box adds 100 coins at once.
			SmoothFollowCs.mee.coinBoxEffect.gameObject.SetActive(true);
			SmoothFollowCs.mee.coinBoxEffect.Emit();
			col.gameObject.transform.position=col.gameObject.transform.position-powerUpsAway;
			Invoke("StopEmitter",2);
			Gui_PlayArea.gui.Coins +=100;
			audio.PlayOneShot(PowerUpClip);
		}
		
		if(col.gameObject.name=="CoinsDoubler")
		{
			// coinsDoubleTime is not refreshed here, so a second doubler taken during an active
			// one keeps the remaining time.
			coinsDoubleEnabled=true;
			audio.PlayOneShot(PowerUpClip);
			SmoothFollowCs.mee.Magnetparticles.SetActive(true);
			col.gameObject.transform.position=col.gameObject.transform.position-powerUpsAway;
			Invoke("StopEmitter",3);
		}
		
		
		if(col.tag=="splCandie")
		{
			audio.PlayOneShot(PowerUpClip);
			col.gameObject.transform.position=col.gameObject.transform.position-powerUpsAway;
			SmoothFollowCs.mee.keyparticles.SetActive(true);
			Invoke("StopEmitter",2);
			// Special candies and keys go straight into PlayerPrefs counters, so they persist
			// across runs.
			PlayerPrefs.SetInt(GameEnums.specialCandies,PlayerPrefs.GetInt(GameEnums.specialCandies)+1);
		}
		
		if(col.tag=="Key")
		{
			audio.PlayOneShot(PowerUpClip);
			PlayerPrefs.SetInt(GameEnums.Keys,PlayerPrefs.GetInt(GameEnums.Keys)+1);
			col.gameObject.transform.position=col.gameObject.transform.position-powerUpsAway;
			print("collecting key");
			SmoothFollowCs.mee.keyparticles.SetActive(true);
			Invoke("StopEmitter",2);
		}
		
		if(col.tag=="Ramp")
		{
			SmoothFollowCs.mee.runOnGround=false;
			playerY=myplayer.transform.position.y;
		}
		if(col.tag=="SlideObstacle" )
		{
			// Only a roll in progress avoids a fall on a SlideObstacle.
			if((anim.GetBool("Roll")==false))
			{
				Fall();
			}
		}
		
		if(col.tag=="startPoint")
		{
			// Stores a checkpoint for Restart2: the positions of both bodies and the lane. The
			// lane comes from the trigger's x: above 5 gives 2, between -5 and 5 gives 1, and
			// below -5 gives 0. An x of exactly 5 or -5 keeps the current lane.
			playerRestore=transform.position;
			playerRestore2=myplayer.transform.position;
			restoreIndex=currentIndex;
			if(col.transform.position.x>5)
			{
				restoreIndex=2;
			}
			else if(col.transform.position.x<5 && col.transform.position.x>-5)
			{
				restoreIndex=1;
			}
			else if(col.transform.position.x<-5)
			{
				restoreIndex=0;
			}
		}
	}
	/// <summary>
	/// Turns off every pickup effect at once, so a pending call from an earlier pickup also ends
	/// effects started by a later one.
	/// </summary>
	private void StopEmitter()
	{
		SmoothFollowCs.mee.coinBoxEffect.gameObject.SetActive(false);
		SmoothFollowCs.mee.DressChangeeffect.emit=false;
		SmoothFollowCs.mee.DressChangeeffect2.SetActive(false);
		SmoothFollowCs.mee.keyparticles.SetActive(false);
		SmoothFollowCs.mee.Magnetparticles.SetActive(false);
	}
	
	private IEnumerator magnetDelay()
	{
		// Ends the magnet 15 seconds after this coroutine starts and moves the magnet icon to the
		// origin.
		yield return new WaitForSeconds(15);
		magnetEnabled=false;
		SmoothFollowCs.mee.magnetIcon.transform.position=Vector3.zero;
	}
	
	void OnCollisionEnter (Collision cols)
	{
		// Box005 causes a fall, like an obstacle, unless the booster is on.
		if (cols.gameObject.name == "Box005" && boosterEnabled==false) 
		{
			audio.clip=fallClip;
			audio.Play();
			Fall();
		}
		// Landing on any water road puts the camera back in ground mode. ramp and ramp2 switch it
		// to raised modes and record the takeoff height in playerY.
		if (cols.gameObject.name == "waterroad" || cols.gameObject.name == "waterroad_small" || cols.gameObject.name == "waterroad_wood" || cols.gameObject.name == "waterroad4") 
		{
			SmoothFollowCs.mee.runOnGround=true;
			SmoothFollowCs.mee.runOnballs=false;
		}
		
		if (cols.gameObject.name == "ramp") 
		{
			SmoothFollowCs.mee.runOnGround=false;
			SmoothFollowCs.mee.runOnballs=false;
			playerY=myplayer.transform.position.y;
		}
		if (cols.gameObject.name == "ramp2") 
		{
			SmoothFollowCs.mee.runOnGround=false;
			SmoothFollowCs.mee.runOnballs=true;
			playerY=myplayer.transform.position.y;
		}
	}
	
	IEnumerator getCameraDown()
	{
		yield return new WaitForSeconds(1.5f);
		SmoothFollowCs.mee.runOnGround=true;
	}
	
	IEnumerator changeCamAngle(string str)
	{
		yield return new WaitForSeconds(1);
		// After one second, cam1 sets the camera to ground mode and cam2 takes it out of ground
		// mode; any other string changes nothing.
		if(str=="cam1")
		{
			SmoothFollowCs.mee.runOnGround=true;
		}
		else if(str=="cam2")
		{
			
			SmoothFollowCs.mee.runOnGround=false;
		}
	}
}
