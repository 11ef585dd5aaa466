/*
 * Drives the main menu scene: it slides GUITexture buttons on and off screen with iTween between
 * menu, settings, store and character-select layouts, scales every button to the screen width once
 * at start, loops a timed light and spark show, and handles character unlocks and in-app
 * purchases. Each frame, Update rotates two decorations, routes a mouse press to clickcontrol,
 * refreshes the lock state and coin label, and sends any pending store purchase to Google Play
 * billing. Purchase callbacks consume the product, and only the consume callback credits coins or
 * keys through checkWithProductId. The static SceneToShow survives scene loads, so Start reopens
 * the layout that was last chosen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Menu_Vallavex : MonoBehaviour
{
	public GameObject whitescreen;
	public GameObject menupage;
	public GameObject storepage;
	public GameObject settingspage;

	private  GUITexture[] whitegui;
	private  GUITexture[] menugui;
	private  GUITexture[] storegui;
	private  GUITexture[] settingsgui;
	
	private  GUITexture[] allscreens;

	/// <summary>
	/// Layout to show on entry and when the store closes: 1 is the main menu, 2 is the
	/// character-select page. Any other value makes Start and the store back button skip both
	/// layouts.
	/// </summary>
	public static int SceneToShow = 1;
	
	private GameObject chocolateround;
	private GameObject jellyround;

	private ParticleSystem menuspark1;
	private GameObject menusparkobject1;
	private ParticleSystem menuspark2;
	private GameObject menusparkobject2;
	private ParticleSystem menuspark3;
	private GameObject menusparkobject3;

	/// <summary>
	/// These pairs of marker objects supply only their world y. The mainposs ones are the on-screen
	/// targets the show animations move to, and the upupposs and downdownposs ones are where the
	/// hide animations send buttons off screen.
	/// </summary>
	private GameObject menuupmainposs;
	private GameObject menuupupposs;

	private GameObject menudownmainposs;
	private GameObject menudowndownposs;

	private GameObject upgupmainposs;
	private GameObject upgupupposs;

	private GameObject setingsupmainposs;
	private GameObject setingsupupposs;

	private GameObject setingsdownmainposs;
	private GameObject setingsdowndownposs;

	private GameObject storeupmainposs;
	private GameObject storeupupposs;

	private GameObject storetitleupupposs;
	private GameObject storetitleupmainposs;

	private GameObject storedowndownposs;
	private GameObject storedownmainposs;

	private GameObject scrollcammainposs;
	private GameObject scrollcamupposs;
	public Camera scrollcam;

	private GameObject mainlight;
	private GameObject mainlight2;
		
	/// <summary>
	/// Scratch results of buttoncalculations. They are shared between its four helpers and
	/// overwritten for each texture, so a value is only meaningful right after buttoncalculations
	/// runs for the current texture.
	/// </summary>
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;

	public Camera cam;
	/// <summary>
	/// Loaded from Resources in Start. The play button's texture is compared by reference against
	/// these two to tell locked characters from unlocked ones, so a different texture object would
	/// match neither.
	/// </summary>
	private Texture2D playTexture, buyTexture;
	private GameObject playOrBuy;
	private GameObject CandiesLabel;
	public GameObject charEffect;
	private GUITexture cNotAvailable, priceTexture,charNameTexture;
	public Texture2D[] prices,charNames;
	/// <summary>
	/// Read and cleared once per frame in Update; while true, StorebutClickedName picks which
	/// product to buy.
	/// </summary>
	public static bool StorebutClicked;
	public static string StorebutClickedName = string.Empty;
	public GameObject moreGamesCamera;
	public Vector3[] newMgPoses;
	public GameObject adFreeBTN;
	/// <summary>
	/// Set true by the two store-opening buttons and false by the store back button.
	/// </summary>
	public static bool storeOpened=false;
	public GameObject[] chars;
	/// <summary>
	/// Index of the character on show. It also indexes prices and charNames, so both arrays need at
	/// least chars.Length entries, and gotoGame knows indices 0 to 7 only.
	/// </summary>
	public int charIndex;
	/// <summary>
	/// Product ids passed to queryInventory after a failed purchase so that owned but unconsumed
	/// items can be found and consumed. The order here differs from the buyBtn1 to buyBtn9 mapping
	/// in Update.
	/// </summary>
	private string[] skus = new string[]{
		"com.timuzsolutions.candyrun3d.propack",
		"com.timuzsolutions.candyrun3d.boasterpack3d",
		"com.timuzsolutions.candyrun3d.superpack",
		"com.timuzsolutions.candyrun3d.megapack",
		"com.timuzsolutions.candyrun3d.ultrapack",
		"com.timuzsolutions.candyrun3d.supersurpluspack",
		"com.timuzsolutions.candyrun3d.supersmashpack",
		"com.timuzsolutions.candyrun3d.minikeyspack",
		"com.timuzsolutions.candyrun3d.megakeyspack"
	};

	
	/// <summary>
	/// Hides the ad-free button at once, then waits one second before the coroutine ends. The bool
	/// argument does not change what it does.
	/// </summary>
	IEnumerator showAdFreeBTN(bool show){
		adFreeBTN.SetActive(false);
		yield return new WaitForSeconds(1f);
	}

	/// <summary>
	/// First snaps the more-games camera, in local space, to 30 units above pose 0 (time 0 makes
	/// the move immediate), then after 0.7 s slides it to pose _index over 0.5 s. Callers use 0 for
	/// the character and store views, 1 for the main menu and 2 for settings, so newMgPoses needs
	/// at least three entries.
	/// </summary>
	void moveMoregameCAM(int _index){
		iTween.MoveTo (moreGamesCamera, iTween.Hash ("position", newMgPoses [0]+new Vector3 (0, 30, 0), "time", 0, "delay", 0, "islocal", true));
		iTween.MoveTo (moreGamesCamera, iTween.Hash ("position", newMgPoses [_index], "time", 0.5f, "delay", 0.7f, "islocal", true));
	}

	/// <summary>
	/// The three light coroutines are started before the fields below are found. This works only
	/// because each one waits at least 2 s before touching mainlight or the spark systems.
	/// </summary>
	void Start()
	{
		StartCoroutine ("forcandyparticals1");
		StartCoroutine ("forcandyparticals2");
		StartCoroutine ("forcandyparticals3");

		mainlight = GameObject.Find ("Directional light");
		mainlight2 = GameObject.Find ("Directional light2");

		menusparkobject1 = GameObject.Find ("sparkss_vallavex1");
		menuspark1 = menusparkobject1.particleSystem;

		menusparkobject2 = GameObject.Find ("sparkss_vallavex2");
		menuspark2 = menusparkobject2.particleSystem;

		menusparkobject3 = GameObject.Find ("sparkss_vallavex3");
		menuspark3 = menusparkobject3.particleSystem;

		
		chocolateround = GameObject.Find ("checletround");
		jellyround     = GameObject.Find ("jeelychoklet");
		
		menuupmainposs  = GameObject.Find ("menuupmainposs");
		menuupupposs    = GameObject.Find ("menuupupposs");

		menudownmainposs= GameObject.Find ("menudownmainposs");
		menudowndownposs= GameObject.Find ("menudowndownposs");

		upgupmainposs   = GameObject.Find ("upgupmainposs");
		upgupupposs     = GameObject.Find ("upgupupposs");

		setingsupmainposs   = GameObject.Find ("setingsupmainposs");
		setingsupupposs     = GameObject.Find ("setingsupupposs");

		setingsdowndownposs = GameObject.Find ("setingsdowndownposs");
		setingsdownmainposs = GameObject.Find ("setingsdownmainposs");

		storeupmainposs     = GameObject.Find ("storeupmainposs");
		storeupupposs       = GameObject.Find ("storeupupposs");

		storedowndownposs   = GameObject.Find ("storedowndownposs");
		storedownmainposs   = GameObject.Find ("storedownmainposs");

		storetitleupupposs  = GameObject.Find ("storetitleupupposs");
		storetitleupmainposs= GameObject.Find ("storetitleupmainposs");

		scrollcammainposs   = GameObject.Find ("scrollupmainposs");
		scrollcamupposs     = GameObject.Find ("scrollupupposs");

		// The second light starts off; forcandyparticals3 later turns it on in place of the first.
		mainlight2.SetActive (false);

		// The rest of this class does not read these four per-page arrays; only allscreens feeds
		// resolutionIndependent.
		menugui     = menupage.transform.GetComponentsInChildren<GUITexture> ();
		whitegui    = whitescreen.transform.GetComponentsInChildren<GUITexture> ();
		storegui    = storepage.transform.GetComponentsInChildren<GUITexture> ();
		settingsgui = settingspage.transform.GetComponentsInChildren<GUITexture> ();
		
		allscreens = transform.GetComponentsInChildren<GUITexture> ();

		// Opens the layout remembered from the previous visit. SceneToShow is static, so leaving
		// the game scene and coming back returns to the character page when that was the last one
		// chosen.
		switch (SceneToShow) {
    	  case 1:
					showMenuPage();
				break;
		  case 2:
					showUpgradePage();
				break;
		}

		// Runs once, after all insets are in their authored size. A second call would read the
		// already scaled insets and scale them again.
		resolutionIndependent();

		playTexture = Resources.Load ("PlayButton") as Texture2D;
		buyTexture = Resources.Load ("BuyButton") as Texture2D;

		playOrBuy = GameObject.Find ("PlayOrBuy");
		CandiesLabel = GameObject.Find ("candiesText");
		priceTexture = GameObject.Find ("price").guiTexture;
		charNameTexture = GameObject.Find ("CharName").guiTexture;
		
		// The coin label's font size tracks screen width. For example, a 720 px wide screen gets
		// 720 / 18 = 40.
		CandiesLabel.guiText.fontSize = Screen.width / 18;
		charEffect.SetActive (false);
		// init iab
		
		
		string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		
		// The purchase handlers are attached right after init and are never removed in this class.
		GoogleIAB.init( key );
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		
		gameConfigs.mee.runActions (gameConfigs.MENU_page);
	}

	void showMenuPage(){

		// Fades the white overlay out, then brings the menu buttons in with staggered delays from
		// 0.8 s to 1.5 s.
		iTween.FadeTo(whitescreen.gameObject, iTween.Hash("alpha",0, "time",0.5f,"delay",0.1, "easetype",iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo(GameObject.Find("achivmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",0.8,"easetype",iTween.EaseType.easeOutExpo));                 
		iTween.MoveTo(GameObject.Find("lboardmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",1,"easetype",iTween.EaseType.easeOutExpo)); 
		
		iTween.MoveTo(GameObject.Find("morecandymenu"), iTween.Hash("y", menuupmainposs.transform.position.y, "time",1f,"delay",1.2,"easetype",iTween.EaseType.easeOutExpo)); 
		
		iTween.MoveTo(GameObject.Find("playmenu"), iTween.Hash("y", menudownmainposs.transform.position.y+0.05f, "time",1f,"delay",1.3,"easetype",iTween.EaseType.easeOutExpo)); 
		iTween.MoveTo(GameObject.Find("moregamesmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",1.5,"easetype",iTween.EaseType.easeOutExpo)); 
		iTween.MoveTo(GameObject.Find("settingsmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",1.5,"easetype",iTween.EaseType.easeOutExpo)); 
		iTween.MoveTo(GameObject.Find("candiesText"), iTween.Hash("y", menuupmainposs.transform.position.y-0.01f, "time",1f,"delay",1.2,"easetype",iTween.EaseType.easeOutExpo));
		
		// With time 0 the price and character name are placed at once at y = -1. GUITexture
		// objects are placed in viewport space, so this puts them below the visible area.
		iTween.MoveTo(GameObject.Find("price"), iTween.Hash("y", -1, "time",0f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(GameObject.Find("CharName"), iTween.Hash("y", -1, "time",0f,"delay",0,"easetype",iTween.EaseType.easeOutExpo));

		moveMoregameCAM (1);
	}
	/// <summary>
	/// Makes the same moves as the play-button branch of clickcontrol, plus the white fade and the
	/// coin label. A layout change has to be made in both places.
	/// </summary>
	void showUpgradePage(){
		moveMoregameCAM (0);
		GameConfigs2015.mee.adFreeButtonFindAndSetAvtive (false);
		iTween.FadeTo(whitescreen.gameObject, iTween.Hash("alpha",0, "time",0.5f,"delay",0.1, "easetype",iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo(GameObject.Find("achivmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));                 
		iTween.MoveTo(GameObject.Find("lboardmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.05,"easetype",iTween.EaseType.easeInExpo)); 
		
		iTween.MoveTo(GameObject.Find("morecandymenu"), iTween.Hash("y", menuupmainposs.transform.position.y, "time",0.5f,"delay",1.2,"easetype",iTween.EaseType.easeOutExpo)); 
		
		iTween.MoveTo(GameObject.Find("playmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo)); 
		iTween.MoveTo(GameObject.Find("moregamesmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
		iTween.MoveTo(GameObject.Find("settingsmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
		iTween.MoveTo(GameObject.Find("candiesText"), iTween.Hash("y", menuupmainposs.transform.position.y-0.01f, "time",0.5f,"delay",1.2,"easetype",iTween.EaseType.easeOutExpo)); 
		
		// Brings the character-select panel in, with its buttons at fixed offsets from the two
		// upgrade markers.
		iTween.MoveTo(GameObject.Find("upgback"), iTween.Hash("y", upgupmainposs.transform.position.y, "time",1f,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(GameObject.Find("Next"), iTween.Hash("y", upgupmainposs.transform.position.y-.6f, "time",1f,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(GameObject.Find("Prev"), iTween.Hash("y", upgupmainposs.transform.position.y-.6f, "time",1f,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));

		iTween.MoveTo(GameObject.Find("PlayOrBuy"), iTween.Hash("y", upgupupposs.transform.position.y-1.23f, "time",1f,"delay",0.01,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(GameObject.Find("price"), iTween.Hash("y", upgupupposs.transform.position.y-1.25f, "time",1f,"delay",0.01,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(GameObject.Find("store"), iTween.Hash("y", upgupupposs.transform.position.y-1.25f, "time",1f,"delay",0.01,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(GameObject.Find("CharName"), iTween.Hash("y", upgupupposs.transform.position.y- 0.46f, "time",1f,"delay",0.01,"easetype",iTween.EaseType.easeOutExpo));

		StartCoroutine(showAdFreeBTN(false));
	}
	
	/// <summary>
	/// Runs every frame: it spins the two rounds, handles clicks, and then refreshes the lock
	/// display and coin count whether or not a click happened.
	/// </summary>
	void Update()
	{  

		// Rotates about z at 8 and 5 degrees per second. Scaling by deltaTime keeps the speed the
		// same at any frame rate.
		chocolateround.transform.Rotate(0,0,8 * Time.deltaTime);
		jellyround.transform.Rotate(0,0,5 * Time.deltaTime);
			
		
			// Clicks are ignored while the more-games web view reports that it is showing, so taps
			// on it do not reach the buttons underneath.
			if (Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing) {
			clickcontrol (Input.mousePosition);
				
			
		}
		 // Refreshed every frame, so the play/buy texture that gotoGame checks reflects the lock
		 // state as of the last frame.
		 checkCharacterLocks (charIndex);
		CandiesLabel.guiText.text = PlayerPrefs.GetInt (GameEnums.Coins).ToString();
		/// IAB BUY 
		if(StorebutClicked)
		 {
	           // Maps the store button name to a product id. An unmatched name buys nothing but
	           // still clears the flag below.
	           if(StorebutClickedName== "buyBtn1"){
			 	GoogleIAB.purchaseProduct( "com.timuzsolutions.candyrun3d.boasterpack3d", "payload that gets stored and returned" );
			  }
           if(StorebutClickedName== "buyBtn2"){
                GoogleIAB.purchaseProduct( "com.timuzsolutions.candyrun3d.propack", "payload that gets stored and returned" );
              }
            if(StorebutClickedName== "buyBtn3"){
                GoogleIAB.purchaseProduct( "com.timuzsolutions.candyrun3d.superpack", "payload that gets stored and returned" );
              }
            if(StorebutClickedName== "buyBtn4"){
                GoogleIAB.purchaseProduct( "com.timuzsolutions.candyrun3d.megapack", "payload that gets stored and returned" );
              }
            if(StorebutClickedName== "buyBtn5"){
                GoogleIAB.purchaseProduct( "com.timuzsolutions.candyrun3d.ultrapack", "payload that gets stored and returned" );
              }
            if(StorebutClickedName== "buyBtn6"){
                GoogleIAB.purchaseProduct( "com.timuzsolutions.candyrun3d.supersurpluspack", "payload that gets stored and returned" );
              }
            if(StorebutClickedName== "buyBtn7"){
                GoogleIAB.purchaseProduct( "com.timuzsolutions.candyrun3d.supersmashpack", "payload that gets stored and returned" );
              }
            if(StorebutClickedName== "buyBtn8"){
                GoogleIAB.purchaseProduct( "com.timuzsolutions.candyrun3d.minikeyspack", "payload that gets stored and returned" );
              }
            if(StorebutClickedName== "buyBtn9"){
                GoogleIAB.purchaseProduct( "com.timuzsolutions.candyrun3d.megakeyspack", "payload that gets stored and returned" );
              }
			// Cleared right after the request so that each click starts only one purchase flow.
			StorebutClicked = false;  
		  }
	}
	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the one-second effect timeout in
	/// clickcontrol.
	/// </summary>
	void removeEffect(){
		charEffect.SetActive(false);
	}
	/// <summary>
	/// Deactivates every character, activates only the chosen one, and after a 1 s delay tweens it
	/// to y = 1.03. An index outside chars throws.
	/// </summary>
	void UpdateChars(int index){
		for(int i =0; i < chars.Length;i ++){
			chars[i].SetActive(false);
		}
		chars[index].SetActive(true);
		iTween.MoveTo(chars[index],iTween.Hash("y",1.03f,"time",1f,"delay",1));
		
	}

	void moveCompleteFun(){
		
	}
	void showChar(){
		chars[charIndex].SetActive(true);
	}
	
	/// <summary>
	/// For character k from 1 to 7, the character opens if TotalUnlockedChars is at least k or the
	/// coins cover its cost. The cost is only taken while the button shows the buy texture, and
	/// TotalUnlockedChars never goes down because of Mathf.Max. Character 0 is always selected.
	/// With too few coins, nothing changes and charSelected keeps its old value.
	/// </summary>
	void gotoGame(){
				if(charIndex==0) {   characterSelTween.charSelected = "Player1";}
				if(charIndex==1){ 
					
					// Example: TotalUnlockedChars is 0 and there are 12000 coins. The buy texture
					// is showing, so 10000 is taken, leaving 2000, and TotalUnlockedChars becomes
					// 1.
					if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) >= 1 || PlayerPrefs.GetInt(GameEnums.Coins) >=10000) {
						if(playOrBuy.guiTexture.texture == buyTexture)
							PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) - 10000);
						
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, Mathf.Max(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars), 1));
						characterSelTween.charSelected = "Player2";
						
					}  else {
						
						} 
					
				}
			
				
								if(charIndex==2){ 
										if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) >= 2 || PlayerPrefs.GetInt(GameEnums.Coins) >= 25000 ) {
											if(playOrBuy.guiTexture.texture == buyTexture)
												PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) - 25000);
											
											// Raising TotalUnlockedChars to 2 also unlocks
											// character 1, because every lock check uses >=.
											PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, Mathf.Max(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars), 2));
											characterSelTween.charSelected = "Player3";
											
											
										}  else {
										}
									
			
								}
				if(charIndex==3){
									if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) >= 3 || PlayerPrefs.GetInt(GameEnums.Coins) >= 50000) {
										if(playOrBuy.guiTexture.texture == buyTexture)
											PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) - 50000);
										
										PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, Mathf.Max(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars), 3));
										characterSelTween.charSelected = "Player4";
										
										
									}  
									
									else {
									} 
							
						}
						if(charIndex==4){ 
										if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) >= 4 || PlayerPrefs.GetInt(GameEnums.Coins) >= 100000) {
											if(playOrBuy.guiTexture.texture == buyTexture)
												PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) - 100000);
											
											PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, Mathf.Max(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars), 4));
											characterSelTween.charSelected = "Player5";
											
											
										}  
						
										else {
										} 
								
									
						}
						if(charIndex==5){
										if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) >= 5 || PlayerPrefs.GetInt(GameEnums.Coins) >= 200000) {
											if(playOrBuy.guiTexture.texture == buyTexture)
												PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) - 200000);
											
											PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, Mathf.Max(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars), 5));
											characterSelTween.charSelected = "Player6";
											
											
										}

						} 
									if(charIndex==6){
										
										if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) >= 6 || PlayerPrefs.GetInt(GameEnums.Coins) >= 300000) {
											if(playOrBuy.guiTexture.texture == buyTexture)
												PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) - 300000);
											
											PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, Mathf.Max(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars), 6));
											characterSelTween.charSelected = "Player7";
											
											
										}  
										
										else {
										} 
									}
									
									
									if(charIndex==7){

										if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) >= 7 || PlayerPrefs.GetInt(GameEnums.Coins) >= 500000) {
											if(playOrBuy.guiTexture.texture == buyTexture)
												PlayerPrefs.SetInt(GameEnums.Coins, PlayerPrefs.GetInt(GameEnums.Coins) - 500000);
											
											PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, Mathf.Max(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars), 7));
											characterSelTween.charSelected = "Player8";

										}  
										
										else {
										} 
									}

			// The texture is only updated by checkCharacterLocks in the next Update. A tap that
			// just paid for a character therefore does not load the game; the next tap does, and
			// that tap is free because the texture then shows play.
			if(playOrBuy.guiTexture.texture  == playTexture) {
			Application.LoadLevelAsync("Game");
			circLoader.mee.needAnim = true;
			}
	}

	/// <summary>
	/// A character counts as unlocked when TotalUnlockedChars &gt;= checkLock, so index 0 is always
	/// unlocked. Unlocked characters show prices[0] and locked ones show their own price. The name
	/// texture always follows charIndex, not checkLock.
	/// </summary>
	public void checkCharacterLocks(int checkLock){
		
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) >= checkLock) {
			playOrBuy.guiTexture.texture = playTexture;
					priceTexture.texture = prices[0];
				} else {
			playOrBuy.guiTexture.texture = buyTexture;
					
			
					priceTexture.texture = prices[charIndex];
			
		} 
		charNameTexture.texture = charNames[charIndex];
		
	}
		
	/// <summary>
	/// Together with the next two coroutines this forms a timed sequence from the moment they
	/// start: at 2 s the first light turns grey and spark 1 plays, at 2.5 s the light turns cyan
	/// and spark 2 plays, and at 3 s the lights swap and spark 3 plays.
	/// </summary>
	IEnumerator forcandyparticals1(){
		yield return new WaitForSeconds (2f);
		mainlight.SetActive (true);
		mainlight2.SetActive (false);
		mainlight.light.color = Color.grey;
		menuspark1.Play();

		StopCoroutine("forcandyparticals1");
	}
	IEnumerator forcandyparticals2(){
		yield return new WaitForSeconds (2.5f);
		mainlight.light.color = Color.cyan;
		menuspark2.Play();
		StopCoroutine("forcandyparticals2");
	}
	IEnumerator forcandyparticals3(){
		yield return new WaitForSeconds (3f);
		mainlight.SetActive (false);
		mainlight2.SetActive (true);
		menuspark3.Play();
		// Starts the 15 s pause that restarts all three, so the show repeats every 18 s: the next
		// sparks come at 20, 20.5 and 21 s.
		StartCoroutine("menusparksagainstart");
		StopCoroutine("forcandyparticals3");
	}

	/// <summary>
	/// The coroutines are started by name as strings, so renaming any of them silently stops the
	/// loop.
	/// </summary>
	IEnumerator menusparksagainstart(){
		yield return new WaitForSeconds (15f);
		StartCoroutine("forcandyparticals1");
		StartCoroutine("forcandyparticals2");
		StartCoroutine("forcandyparticals3");

	}

	/// <summary>
	/// Textures tagged bg are stretched to the full screen. Every other texture keeps its aspect
	/// ratio and is scaled by Screen.width / 480, with its inset centred on its position.
	/// </summary>
	void resolutionIndependent(){
		foreach(GUITexture a in allscreens){
			
			if(a.gameObject.tag != "bg"){
				// For an inset of 120 by 60, buttoncalculations gives ydashval = 480 / 120 = 4 and
				// zval = (120 / 60) * 4 = 8. On a 960 px wide screen that produces a 240 by 120
				// inset at (-120, -60).
				buttoncalculations(a.pixelInset.width,a.pixelInset.height,480f,1280f);
				a.pixelInset=new Rect(-(Screen.width/ydashval)/2,-(Screen.width/zval)/2,Screen.width/ydashval,Screen.width/zval);
			}else if(a.gameObject.tag == "bg"){
				a.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
			}
		}
	}
	/// <summary>
	/// Aspect ratio of the texture, width over height. A height of 0 gives infinity in float
	/// arithmetic.
	/// </summary>
	void xfun(float buttonwidth,float buttonheight){
		xval= buttonwidth/buttonheight;
	}
	
	/// <summary>
	/// The minscreen factor cancels out in ydashfun, so the final size depends only on pageres.
	/// </summary>
	void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval=(buttonwidth*minscreen)/pageres;
	}
	
	/// <summary>
	/// Works out as pageres / buttonwidth, which is the divisor that turns screen width into the
	/// texture's width.
	/// </summary>
	void ydashfun(float minscreen,float xdashval){
		ydashval=minscreen/xdashval;
	}
	
	/// <summary>
	/// Works out as pageres / buttonheight, since the texture width cancels.
	/// </summary>
	void zfun()
	{
		zval=xval*ydashval;
	}
	
	/// <summary>
	/// The order matters: each step reads fields written by the one before, and zfun needs both
	/// xval and ydashval.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}

	/// <summary>
	/// After a failed purchase it asks for the inventory again, so any purchase that was owned but
	/// not consumed is found and consumed in queryInventorySucceededEvent.
	/// </summary>
	void purchaseFailedEvent( string error, int inputvalue )
	{
		// refresh our inventory
		GoogleIAB.queryInventory( skus );
	}
	void queryInventoryFailedEvent( string error )
	{
	}
	
	/// <summary>
	/// The skus parameter hides the field of the same name inside this method. Every owned purchase
	/// is consumed, and each consume that succeeds grants its reward through
	/// consumePurchaseSucceededEvent.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		foreach(GooglePurchase purchasedata in purchases)
		{
			GoogleIAB.consumeProduct(purchasedata.productId);
		}
	}
	
	
	/// <summary>
	/// Nothing is granted here. The reward waits until the consume succeeds, so a failed consume
	/// leaves the item owned until a later inventory query consumes it.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		GoogleIAB.consumeProduct( purchase.productId);
	}
	
	/// <summary>
	/// The only place where purchased rewards are credited.
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		checkWithProductId( purchase.productId);
	}
	
	/// <summary>
	/// Adds the reward for one product id: coin packs raise Coins and key packs raise Keys. An
	/// unknown id changes nothing, and at most one branch can match.
	/// </summary>
	void checkWithProductId(string _productId){
		
		if(_productId=="com.timuzsolutions.candyrun3d.boasterpack3d")
		{
			PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) + 10000);
		}
		if(_productId=="com.timuzsolutions.candyrun3d.propack")
		{
			PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) + 20000);
		}
		if(_productId=="com.timuzsolutions.candyrun3d.superpack")
		{
			PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) + 30000);
		}
		if(_productId =="com.timuzsolutions.candyrun3d.minikeyspack")
		{
			PlayerPrefs.SetInt(GameEnums.Keys,PlayerPrefs.GetInt(GameEnums.Keys) + 25);
		}
		if(_productId =="com.timuzsolutions.candyrun3d.megapack")
		{
			PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) + 75000);
		}
		if(_productId =="com.timuzsolutions.candyrun3d.ultrapack")
		{
			PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) + 125000);
		}
		if(_productId =="com.timuzsolutions.candyrun3d.megakeyspack")
		{
			PlayerPrefs.SetInt(GameEnums.Keys,PlayerPrefs.GetInt(GameEnums.Keys) + 50);
		}
		if(_productId =="com.timuzsolutions.candyrun3d.supersurpluspack")
		{
			PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) + 750000);
		}
		if(_productId =="com.timuzsolutions.candyrun3d.supersmashpack")
		{
			PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) + 2000000);
		}
	}

	/// <summary>
	/// Every hit test below runs on the same click, in order, and more than one can fire if
	/// rectangles overlap. Each named object must exist and be active, because GameObject.Find does
	/// not return inactive objects and a null result would throw here.
	/// </summary>
	void clickcontrol(Vector2 position){
		
		// Switching to the character page sets SceneToShow to 2, so closing the store and
		// re-entering the scene come back to this page.
		if(GameObject.Find("playmenu").guiTexture.GetScreenRect().Contains(position)){
			
			SceneToShow = 2;
			iTween.MoveTo(GameObject.Find("achivmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));                 
			iTween.MoveTo(GameObject.Find("lboardmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.05,"easetype",iTween.EaseType.easeInExpo)); 
			
			iTween.MoveTo(GameObject.Find("playmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("moregamesmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("settingsmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
			
			iTween.MoveTo(GameObject.Find("upgback"), iTween.Hash("y", upgupmainposs.transform.position.y, "time",1f,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("Next"), iTween.Hash("y", upgupmainposs.transform.position.y-.6f, "time",1f,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("Prev"), iTween.Hash("y", upgupmainposs.transform.position.y-.6f, "time",1f,"delay",0.1,"easetype",iTween.EaseType.easeOutExpo));
			
			iTween.MoveTo(GameObject.Find("PlayOrBuy"), iTween.Hash("y", upgupupposs.transform.position.y-1.23f, "time",1f,"delay",0.01,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("price"), iTween.Hash("y", upgupupposs.transform.position.y-1.25f, "time",1f,"delay",0.01,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("store"), iTween.Hash("y", upgupupposs.transform.position.y-1.25f, "time",1f,"delay",0.01,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("CharName"), iTween.Hash("y", upgupupposs.transform.position.y- 0.46f, "time",1f,"delay",0.01,"easetype",iTween.EaseType.easeOutExpo));
			
			
			
			StartCoroutine(showAdFreeBTN(false));
			moveMoregameCAM (0);
		}
		
		// Hides the main menu, slides the settings panel in with delays from 0.5 s to 0.9 s, and
		// moves the more-games camera to pose 2.
		if(GameObject.Find("settingsmenu").guiTexture.GetScreenRect().Contains(position)){
			iTween.MoveTo(GameObject.Find("achivmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));                 
			iTween.MoveTo(GameObject.Find("lboardmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.05,"easetype",iTween.EaseType.easeInExpo)); 
			
			iTween.MoveTo(GameObject.Find("morecandymenu"), iTween.Hash("y", menuupupposs.transform.position.y, "time",0.6f,"delay",0.05,"easetype",iTween.EaseType.easeInExpo)); 
			
			iTween.MoveTo(GameObject.Find("playmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("moregamesmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("settingsmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
			
			iTween.MoveTo(GameObject.Find("setingsbgclose"), iTween.Hash("y", setingsupmainposs.transform.position.y, "time",1f,"delay",0.5f,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("setingsfb"), iTween.Hash("y", setingsdownmainposs.transform.position.y + 0.02f, "time",1f,"delay",0.9,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("moregamessetings"), iTween.Hash("y", setingsdownmainposs.transform.position.y, "time",1f,"delay",0.7,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("settingssounds"), iTween.Hash("y", setingsdownmainposs.transform.position.y, "time",1f,"delay",0.7,"easetype",iTween.EaseType.easeOutExpo));
			
			iTween.MoveTo(GameObject.Find("candiesText"), iTween.Hash("y", menuupupposs.transform.position.y, "time",0.6f,"delay",0.05,"easetype",iTween.EaseType.easeInExpo)); 
			
			
			
			StartCoroutine(showAdFreeBTN(false));
			moveMoregameCAM (2);
			
		}
		
		// Reverses the settings branch: the settings items go to the off-screen markers and the
		// menu buttons return to their main markers.
		if(GameObject.Find("settingsclose").guiTexture.GetScreenRect().Contains(position)){
			iTween.MoveTo(GameObject.Find("achivmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo));                 
			iTween.MoveTo(GameObject.Find("lboardmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",0.6,"easetype",iTween.EaseType.easeOutExpo)); 
			
			iTween.MoveTo(GameObject.Find("morecandymenu"), iTween.Hash("y", menuupmainposs.transform.position.y, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo)); 
			
			iTween.MoveTo(GameObject.Find("playmenu"), iTween.Hash("y", menudownmainposs.transform.position.y+0.05f, "time",1f,"delay",0.70,"easetype",iTween.EaseType.easeOutExpo)); 
			iTween.MoveTo(GameObject.Find("moregamesmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",.9,"easetype",iTween.EaseType.easeOutExpo)); 
			iTween.MoveTo(GameObject.Find("settingsmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",.9,"easetype",iTween.EaseType.easeOutExpo)); 
			
			iTween.MoveTo(GameObject.Find("setingsbgclose"), iTween.Hash("y", setingsupupposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("setingsfb"), iTween.Hash("y", setingsdowndownposs.transform.position.y, "time",0.6f,"delay",0.05,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("moregamessetings"), iTween.Hash("y", setingsdowndownposs.transform.position.y, "time",0.6f,"delay",0.1,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("settingssounds"), iTween.Hash("y", setingsdowndownposs.transform.position.y, "time",0.6f,"delay",0.1,"easetype",iTween.EaseType.easeInExpo));
			
			iTween.MoveTo(GameObject.Find("candiesText"), iTween.Hash("y", menuupmainposs.transform.position.y-0.01f, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo)); 
			
			moveMoregameCAM (1);
			
		}
		
		// Opens the store from the main menu. It also sends the character-page buttons off screen,
		// so the same moves work whichever layout was showing.
		if(GameObject.Find("morecandymenu").guiTexture.GetScreenRect().Contains(position)){
			storeOpened = true;
			
			
			iTween.MoveTo(GameObject.Find("achivmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));                 
			iTween.MoveTo(GameObject.Find("lboardmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.05,"easetype",iTween.EaseType.easeInExpo)); 
			
			iTween.MoveTo(GameObject.Find("playmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("moregamesmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("settingsmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
			
			iTween.MoveTo(GameObject.Find("storeback"), iTween.Hash("y", storedownmainposs.transform.position.y, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("storebgtitle"), iTween.Hash("y", storeupmainposs.transform.position.y, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("storetitle"), iTween.Hash("y", storetitleupmainposs.transform.position.y, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(scrollcam.gameObject, iTween.Hash("y", scrollcammainposs.transform.position.y, "time",1f,"delay",0.6,"easetype",iTween.EaseType.easeOutExpo));
			
			
			iTween.MoveTo(GameObject.Find("Next"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("Prev"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("PlayOrBuy"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("price"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("store"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("CharName"), iTween.Hash("y", upgupupposs.transform.position.y +1, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("upgback"), iTween.Hash("y", upgupupposs.transform.position.y, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			
			gameConfigs.mee.runActions(gameConfigs.OTHER_page);
			moveMoregameCAM ( 0 );
		}
		
		// Opens the store from the character page. These moves match the branch above.
		if(GameObject.Find("store").guiTexture.GetScreenRect().Contains(position)){
			storeOpened = true;
			iTween.MoveTo(GameObject.Find("achivmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));                 
			iTween.MoveTo(GameObject.Find("lboardmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.05,"easetype",iTween.EaseType.easeInExpo)); 
			
			iTween.MoveTo(GameObject.Find("playmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("moregamesmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("settingsmenu"), iTween.Hash("y", menudowndownposs.transform.position.y, "time",0.6f,"delay",0.15,"easetype",iTween.EaseType.easeInExpo)); 
			
			iTween.MoveTo(GameObject.Find("storeback"), iTween.Hash("y", storedownmainposs.transform.position.y, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("storebgtitle"), iTween.Hash("y", storeupmainposs.transform.position.y, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(GameObject.Find("storetitle"), iTween.Hash("y", storetitleupmainposs.transform.position.y, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(scrollcam.gameObject, iTween.Hash("y", scrollcammainposs.transform.position.y, "time",1f,"delay",0.6,"easetype",iTween.EaseType.easeOutExpo));
			
			
			iTween.MoveTo(GameObject.Find("Next"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("Prev"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("PlayOrBuy"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("price"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("store"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("CharName"), iTween.Hash("y", upgupupposs.transform.position.y +1, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("upgback"), iTween.Hash("y", upgupupposs.transform.position.y, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			gameConfigs.mee.runActions(gameConfigs.OTHER_page);
			moveMoregameCAM ( 0 );
		}

		// Restores whichever layout SceneToShow names, then slides the store panel and its scroll
		// camera back up off screen.
		if(GameObject.Find("storeback").guiTexture.GetScreenRect().Contains(position)){
			storeOpened = false;
			switch (SceneToShow) {
			case 1:
				showMenuPage();
				break;
			case 2:
				showUpgradePage();
				break;
			} 
			
			iTween.MoveTo(GameObject.Find("storeback"), iTween.Hash("y", storedowndownposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("storebgtitle"), iTween.Hash("y", storeupupposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(scrollcam.gameObject, iTween.Hash("y", scrollcamupposs.transform.position.y, "time",0.6f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));
			
			iTween.MoveTo(GameObject.Find("storetitle"), iTween.Hash("y", storetitleupupposs.transform.position.y, "time",1f,"delay",0.5,"easetype",iTween.EaseType.easeOutExpo));
			
			StartCoroutine(showAdFreeBTN(false));
		}
		
		// Returns from the character page to the main menu and sets SceneToShow to 1 for later
		// store closes and scene loads.
		if(GameObject.Find("upgback").guiTexture.GetScreenRect().Contains(position)){
			
			SceneToShow = 1;
			iTween.MoveTo(GameObject.Find("upgback"), iTween.Hash("y", upgupupposs.transform.position.y, "time",1f,"delay",0.01,"easetype",iTween.EaseType.easeInExpo));
			
			iTween.MoveTo(GameObject.Find("achivmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",0.8,"easetype",iTween.EaseType.easeOutExpo));                 
			iTween.MoveTo(GameObject.Find("lboardmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",1,"easetype",iTween.EaseType.easeOutExpo)); 
			
			iTween.MoveTo(GameObject.Find("morecandymenu"), iTween.Hash("y", menuupmainposs.transform.position.y, "time",1f,"delay",1.2,"easetype",iTween.EaseType.easeOutExpo)); 
			
			iTween.MoveTo(GameObject.Find("playmenu"), iTween.Hash("y", menudownmainposs.transform.position.y+0.05f, "time",1f,"delay",1.3,"easetype",iTween.EaseType.easeOutExpo)); 
			iTween.MoveTo(GameObject.Find("moregamesmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",1.5,"easetype",iTween.EaseType.easeOutExpo)); 
			iTween.MoveTo(GameObject.Find("settingsmenu"), iTween.Hash("y", menudownmainposs.transform.position.y, "time",1f,"delay",1.5,"easetype",iTween.EaseType.easeOutExpo));
			
			iTween.MoveTo(GameObject.Find("Next"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("Prev"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("PlayOrBuy"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo)); 
			iTween.MoveTo(GameObject.Find("price"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("store"), iTween.Hash("y", upgupupposs.transform.position.y - 2, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("CharName"), iTween.Hash("y", upgupupposs.transform.position.y +1, "time", 1, "delay", 0.01, "easetype", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameObject.Find("candiesText"), iTween.Hash("y", menuupmainposs.transform.position.y-0.01f, "time",1f,"delay",1.2,"easetype",iTween.EaseType.easeOutExpo)); 
			moveMoregameCAM (1);			
		}
		
		
		// Steps forward only while a next character exists, so charIndex stays within chars. Each
		// step shows the effect for one second through Invoke.
		if(GameObject.Find("Next").guiTexture.GetScreenRect().Contains(position)){
			
			if(charIndex < chars.Length - 1){
				charIndex ++;
				UpdateChars(charIndex);
				charEffect.SetActive(true);
				Invoke("removeEffect",1f);
			}
			
		}
		
		// Stops at 0, so the index never goes negative.
		if(GameObject.Find("Prev").guiTexture.GetScreenRect().Contains(position)){
			if(charIndex > 0) {
				
				charIndex --;
				UpdateChars(charIndex);
				charEffect.SetActive(true);
				Invoke("removeEffect",1f);
			}
		}
		
		if(GameObject.Find("moregamesmenu").guiTexture.GetScreenRect().Contains(position)){
			gameConfigs.moreGames();
			
		}
		
		if(GameObject.Find("moregamessetings").guiTexture.GetScreenRect().Contains(position)){
			gameConfigs.moreGames();
			
		}
		
		if(GameObject.Find("PlayOrBuy").guiTexture.GetScreenRect().Contains(position)){
			gotoGame ();
			
		}
		
		// When the player is not signed in, the first tap only starts authentication, and a second
		// tap is needed to open achievements. The leaderboard button below works the same way.
		if(GameObject.Find("achivmenu").guiTexture.GetScreenRect().Contains(position)){

				if (!PlayGameServices.isSignedIn ()) {
					PlayGameServices.authenticate ();
				} else {
					PlayGameServices.showAchievements ();
				}
			
		}
		if(GameObject.Find("lboardmenu").guiTexture.GetScreenRect().Contains(position)){

			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate ();
			} else {
				PlayGameServices.showLeaderboard (GSConfig.LB_1);
			}
		}
		
		if(GameObject.Find("setingsfb").guiTexture.GetScreenRect().Contains(position)){
			GameConfigs2015.shareNew();
		}
	}
}
