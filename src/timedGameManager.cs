/*
 * Runs one timed round against an ice block as a state machine in Update. The round has a camera
 * intro, then a charge phase where the player holds and releases input to size the chi orb, then a
 * strike phase with a tap-timed power chop, then damage, then win or loss. Each state does its
 * entry work once when gameStateChanged is set, and coroutines switch states after delays, often
 * parking in wait meanwhile. A countdown timer forces the loss state when it reaches zero. Stats
 * and rewards live in static fields that chiManagerTimed reads and that the win, pause and loss
 * screens receive.
 */
using UnityEngine;
using System.Collections;

public enum TimedGameState {
	cameraIntro,
	chi1, 
	chi2,
	chi3,
	playStrike, //called after chop achieved. allow powerchop init
	calculateDamage,
	reOrganize,
	pieceKick,
	wait,
	win,
	loose
};

[System.Serializable]
public class timedGameManager : MonoBehaviour {

	public string lvl;
	public int lvlNum;
	private levelData levelData;
	public GameObject duke;
	public chiManagerTimed chiManager;
	public GUIText scoreTxt;
	public GameObject levelWinGUI;
	public savedData savedData;
	
	/// <summary>
	/// Indexed by lvlNum; UpdateStats casts each entry to Vector4, and the entries are sent to the
	/// pause, loss and win screens.
	/// </summary>
	public static UnityScript.Lang.Array rewards;
	
	public GUIText lvlTxt;
	public GUIText timerTxt;
	private bool timerStarted;

	/// <summary>
	/// Static, so every instance shares it; Update does nothing while it is set.
	/// </summary>
	public static bool paused;
	public GameObject pauseScreenGUI;
	public GameObject lostGUI;
	public float iceBlockHP = 30f;
	
	public ParticleEmitter iceParticles;

	//TUTORIALS
	public GUIText txt1;
	public GUIText txt2;
	public GUIText txt3;
	
	//Sounds
	public AudioClip powerchopSound;
	public AudioClip punchSound;
	public AudioClip winSound;
	public AudioClip looseSound;
	public AudioClip iceHit;
	
	public GameObject drumMusic;
	public GameObject normalMusic;
	private bool drumMusicPlaying=false;
	
	/**********STATS VALUES*********/
	public static float power = 0.5f;
	/// <summary>
	/// The chi ring turns red at this scale, and a release above limit plus chiLimitBuffer counts
	/// as overload.
	/// </summary>
	public static float limit = 1.25f;
	
	public static float serenity = 1f;
	public static float focus = 1f;
	
	public static float chiPiecePowerAmt = 0.1f;
	
	/// <summary>
	/// Static, so the upgrades that UpdateStats adds carry into later rounds while the application
	/// runs.
	/// </summary>
	public static Vector3 stats = new Vector3(1,1,1); //X = power upgrades, y = serenity upgrades, z = limit upgrades
	
	
	/********************************/
	//SCORE
	public static int score;
	
	/// <summary>
	/// The orb size captured at release; calculateDamage turns it into damage, and it is zeroed
	/// after use or on overload.
	/// </summary>
	private float chiPower1;
	
	//for score.
	private int numOfStrikes;
	
	private float remainingStrikeForce;

	/// <summary>
	/// Overwritten with HowMuchTime when the timer starts in chi1.
	/// </summary>
	private float timer = 60f;
	public int HowMuchTime = 60;
	private Vector3 dukeMoveToPos = Vector3.zero;
	
	//rows:
	public int numOfColumns = 1;
	public UnityScript.Lang.Array row1objects = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array row2objects = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array row3objects = new UnityScript.Lang.Array();
	
	public TimedGameState gameState;
	/// <summary>
	/// Set whenever gameState changes, so the new state's entry block runs once on the next Update;
	/// it starts true so that the intro runs.
	/// </summary>
	private bool gameStateChanged = true;
	
	public float chiLimitBuffer = .25f;
	
	//Powerchop
	public float powerChopMultiplier = 2.5f;
	
	/// <summary>
	/// A tap outside powerChopWindow clears this, which ends power-chop chances for the current
	/// strike; it is reset after damage.
	/// </summary>
	public bool powerChopOpportunity = true;
	public bool powerChopWindow;
	private bool powerChopAchieved = false;
	private bool mouseDown = false;



	
	public void Awake () {
		// Both components are looked up on this GameObject; levelData is optional and is found by
		// object name.
		chiManager = GetComponent("chiManagerTimed") as chiManagerTimed ;

		savedData = GetComponent("savedData") as savedData;
		GameObject levelDataObj = GameObject.Find("levelData");
		if (levelDataObj != null)
			this.levelData = levelDataObj.GetComponent("levelData") as levelData;
		
	}

	public void Start () { 
		scoreTxt.text = "0";
		
		// Without a levelData object the round uses level 0 and a single default reward, so
		// rewards[0] exists for the screens.
		if (!this.levelData) {
			print ("cant find the game object levelData");
			lvlNum = 0;
			rewards = new UnityScript.Lang.Array();
			rewards.Push(new Vector4(1,1,2,3));
			
		}
			
		else { 
			lvlNum = this.levelData.lvlNum;
			rewards = this.levelData.rewards;
		}
			
		// SendMessage reaches every component on this GameObject; CreateChiPieces receives 25 as
		// its float count.
		SendMessage("SetStats");
			
		
		SendMessage("CreateChiPieces", 25);
		
		lvlTxt.text = "Level 1:" + lvlNum;
		
		gameState = TimedGameState.cameraIntro;
	}
	
	
	/// <summary>
	/// Pause toggles; a timeScale of 0 also halts the WaitForSeconds delays in running coroutines.
	/// </summary>
	public void Pause() {
		if (paused) {
			paused = false;
			Time.timeScale = 1;
			pauseScreenGUI.SetActiveRecursively(false);
		} else {
			paused = true;
			Time.timeScale = 0;

			pauseScreenGUI.SetActiveRecursively(true);
			pauseScreenGUI.SendMessage("SetRewards", rewards[lvlNum]);
			pauseScreenGUI.SendMessage("SetStats", stats);
			
		}
	}
	
	public void Update () {	
		if (!paused) {

			//update timer
			if (timerStarted) {
				timer -= Time.deltaTime;
				timerTxt.text = ":" + Mathf.Ceil(timer);
				// Switches to the drum track once, when ten seconds or fewer remain.
				if (timer <= 10 && drumMusicPlaying==false) {
					print ("drum music should be playing!");
					drumMusicPlaying = true;
					normalMusic.audio.Stop();
					
					drumMusic.audio.Play();
					
				}
				
				
				//start losing sequence
				if (timer <= 0) {
				// At zero the loss state is entered and the timer stops, so this block runs only
				// once.
				gameStateChanged = true;
				gameState = TimedGameState.loose;
				timerTxt.text = ":0";
				timerStarted = false; //change to losing sequence.
				}
			}
			
			
			// Each case does its entry work only while gameStateChanged is true and then clears
			// it; the per-frame input checks run outside that guard.
			switch (gameState) {
		
		case TimedGameState.cameraIntro:
			if (gameStateChanged == true) {
				SendMessage("IntroMove", 3);
				
				duke.SendMessage("PlayIntroDelayed", 1);
				StartCoroutine(cameraMoveIn());
				gameStateChanged = false;
			}
			break;
				
		case TimedGameState.chi1:
			if (gameStateChanged == true) {
				
				//1. start chi timer
				//TIMED_ONLY:
				if (!timerStarted) {
					normalMusic.audio.Play();
					timerStarted = true;
					timer = HowMuchTime;
					
					//TUTORIAL_ONLY: Remove Tutorial TXTS
					txt1.enabled = false;
					txt2.enabled = false;
					txt3.enabled = false;
								
				}
				
				
				//TIMED: START CHI
				SendMessage("InitChi");
				gameStateChanged = false;
			}
			
			//TRIGGERED BY USER TOUCH
			if (Input.GetButtonDown("Fire1")) {
				
				//START GATHER CHI
				if (!(Input.mousePosition.x <= 30 && Input.mousePosition.y <= 30)) {
					// Presses inside the 30-pixel square at the bottom-left corner of the screen
					// are ignored and start no gather.
					mouseDown = true;
					chiManager.DistributeChiPieces();
					chiManager.InitGather();
					SendMessage("ActivateLightChange", 3);
				}
			}
				
				//STOP AND RELEASE
			if (Input.GetButtonUp("Fire1") && mouseDown == true) {
				// Because of mouseDown, a release counts only after a press that started
				// gathering.
				mouseDown = false;
				SendMessage("DeactivateLightChange", 0.5f);
				chiManager.StopGather();
				// On overload the state stays chi1, so this flag makes the next frame rerun
				// InitChi; on a strike, the coroutine switches to wait before that frame comes.
				gameStateChanged = true;
		
				
				chiPower1 = chiManager.GetChiPower();
				
				// Example: with limit 1.25 and a buffer of 0.25, any orb size above 1.5 overloads
				// and deals no damage.
				if (chiPower1 > limit + chiLimitBuffer) { //overload!!
					print ("your chi was " + chiPower1);
						
					chiPower1 = 0;
					chiManager.StartCoroutine(chiManager.ChiDissipate());
						
				} else { //starting a strike
					//1. player animation called to start.
					StartCoroutine(PlayAnimationDelay("chop1", 0.25f, TimedGameState.playStrike, true));
				}
			}
			break;
				
			case TimedGameState.playStrike:
				if (gameStateChanged == true) {
					// Counted on each strike entry; fewer strikes earn more stars on the win
					// screen.
					numOfStrikes += 1;
					gameStateChanged = false;
				}
				//look for tap event for initialization of powerchop
				if (Input.GetButtonDown("Fire1") && powerChopOpportunity == true) {
					// Only one power chop per strike: the first tap inside the window earns it,
					// while a tap outside the window, or any later tap, only clears the
					// opportunity.
					if (powerChopWindow == true && powerChopAchieved == false) {
						powerChopAchieved = true;
						savedData.numOfPowerStrikes += 1;
						audio.PlayOneShot(this.powerchopSound);
					} else {
						
						powerChopOpportunity = false;
						
					}
				}
				
				break;
				
		//This gamestate will now run after this animation
		case TimedGameState.calculateDamage:
			if (gameStateChanged == true) {
				gameStateChanged = false;
				
				//POST ANIM
				if (powerChopAchieved == true) {
					SendMessage("Flash" , 0.1f);
					SendMessage("SmallShake", 0.25f);
					// Example: an orb size of 1.0 with a power chop becomes 2.5; adding power 0.5
					// then removes 3.0 of the block's 30 HP.
					chiPower1 *= powerChopMultiplier;
					iceParticles.Emit(150);
				} else {
					iceParticles.Emit(Random.Range(25,50));
				}
				
				duke.audio.PlayOneShot(this.iceHit);
				
				audio.PlayOneShot(this.punchSound);
				iceBlockHP -= (chiPower1 + power);
				chiPower1 = 0;
				
				SendMessage("HitPointsChange", iceBlockHP);
				if (iceBlockHP <= 0) {
					SendMessage("IceFinalForm");
					gameStateChanged = true;
					gameState = TimedGameState.win;
				} else {
					//play idle animation and move forward
					StartCoroutine(PlayAnimationDelay("idle", 0.5f, TimedGameState.chi1, false));
					// The idle coroutine does not switch to wait, so calculateDamage stays
					// current, doing nothing, until chi1 is set after 0.5 seconds.
					powerChopOpportunity = true;
					powerChopAchieved = false;
				
				}
			}
			break;
			
		case TimedGameState.wait:
			break;
				
			case TimedGameState.win:
			
				if (gameStateChanged == true) {
					
					timerStarted = false;
					audio.PlayOneShot(winSound);
					//stop music
					normalMusic.audio.Stop();
					drumMusic.audio.Stop();
					
					print ("CONGRATULATIONS YOU HAVE WON THE LEVEL");
					gameStateChanged = false;
					//ANIMATION
					StartCoroutine(PlayAnimationDelay("bow",1, TimedGameState.wait, true));
					SendMessage("SetNewStars", new Vector2(lvlNum, 3));
					SendMessage("AddScore", score);
					
					Debug.Log("lvlNum is " + lvlNum + "    savedData.levelsUnlocked = " + savedData.levelsUnlocked);
					// Unlocks the next level only when this was the highest unlocked level.
					if (lvlNum == savedData.levelsUnlocked) {
						Debug.Log ("you just unlocked a new level!!");
						savedData.levelsUnlocked += 1;
					}
					
					SpawnLevelWinGUI();
					
					SendMessage("SaveData");
					
					
				}
				break;
				
			case TimedGameState.loose:
				if (gameStateChanged == true) {
					timerStarted = false;
					audio.PlayOneShot(looseSound);
					//stop music
					normalMusic.audio.Stop();
					drumMusic.audio.Stop();
					
					print ("YOU LOST BECAUSE YOU SUCK, SPECIFICALLY YOU SUCK DICKS");
					// The loss screen freezes time the same way Pause does, and the paused flag
					// stops all further Update work.
					paused = true;
					Time.timeScale = 0;
				
					//instant active lost screen w/ buttons.
					
					lostGUI.SetActiveRecursively(true);
					
					lostGUI.SendMessage("SetRewards", rewards[lvlNum]);
					lostGUI.SendMessage("SetStats", stats);
					
					gameStateChanged = false;
				}
				break;
			}
			
		}
	}
	
	/// <summary>
	/// Fills the win screen with rewards, stars (4 minus strikes), total score, level and stats,
	/// then slides it from x 1 to x 0 over one second after a two-second delay.
	/// </summary>
	public void SpawnLevelWinGUI() {
								levelWinGUI.SetActiveRecursively(true);
					
									Vector3 winGUIPosition = levelWinGUI.transform.position;
									winGUIPosition.x = 1;
									levelWinGUI.transform.position = winGUIPosition;
									levelWinGUI.SendMessage("SetRewards", rewards[lvlNum]);
									levelWinGUI.SendMessage("SetStarsEarned", 4 - numOfStrikes);
							
									levelWinGUI.SendMessage("SetTotalScore", savedData.totalScore);
									levelWinGUI.SendMessage("SetLevel", ("1:" + lvlNum));
							
									// UpdateStats adds to the static stats, so each call adds the
									// reward again.
									UpdateStats(); //calculate the current stats!!!
									levelWinGUI.SendMessage("SetStats", stats);
							
									levelWinGUI.SendMessage("MakeActive", 3);
							
									Hashtable moveArgs = new Hashtable();
									moveArgs.Add("x", 0);
									moveArgs.Add("time", 1);
									moveArgs.Add("delay", 2);
									iTween.MoveTo (levelWinGUI, moveArgs);
	}	
	
	public void UpdateStats() {
		// One strike earns 3 stars and three strikes earn 1; four or more strikes give 0 or less,
		// which matches no branch below and adds nothing.
		int starsEarned = 4 - numOfStrikes;
		
		// The cast requires this level's reward entry to be a Vector4.
		Vector4 levelReward = (Vector4)rewards[lvlNum];
						// In the reward Vector4, x selects the stat (1 power, 2 serenity, 3
						// limit), and y, z, w hold the gains for 1, 2 and 3 stars.
						float statType = levelReward.x;
						
						if (statType == 1) {
								if (starsEarned == 1)
									stats.x += levelReward.y;
								else if (starsEarned == 2)
									stats.x += levelReward.z;
								else if (starsEarned == 3)
									stats.x += levelReward.w;
							} else if (statType == 2) {
								if (starsEarned == 1)
									stats.y += levelReward.y;
								else if (starsEarned == 2)
									stats.y += levelReward.z;
								else if (starsEarned == 3)
									stats.y += levelReward.w;
							}
						else if (statType == 3)
								if (starsEarned == 1)
									stats.z += levelReward.y;
								else if (starsEarned == 2)
									stats.z += levelReward.z;
								else if (starsEarned == 3)
									stats.z += levelReward.w;
							
	
	}
	
	//STALL + INTRO CAM
	public IEnumerator cameraMoveIn() {
		// The intro state holds for 3.5 seconds before the first charge phase.
		yield return new WaitForSeconds(3.5f);
		gameStateChanged = true;
		gameState = TimedGameState.chi1;
		
	}
	
	//ANIMATION STRIKEPOINT
		public void AnimationStrikePoint() {
		
		// Entering calculateDamage makes the next Update apply the stored chi as damage.
		gameStateChanged = true;
		gameState = TimedGameState.calculateDamage;
	}
	
	//ANIMATION
	public IEnumerator PlayAnimationDelay(string nextAnimation, float timer, TimedGameState newState, bool wait) {
		// Setting wait before the delay keeps the current state's input handling from running
		// during it.
		if (wait == true) gameState = TimedGameState.wait;
		yield return new WaitForSeconds(timer);
		print ("play dukes next animation " + nextAnimation);
		duke.animation.Play(nextAnimation);

		// If the state already equals newState, no change is flagged, so its entry work does not
		// rerun.
		if (newState != gameState) {
			gameStateChanged = true;
			gameState = newState;
		
		}
	}
	
	//NOT ANIMATION, TIMED EVENTS:
	public IEnumerator ChangeState(TimedGameState newState, float timer, bool wait) {
		// Unlike PlayAnimationDelay, this always flags a change, so newState's entry block runs
		// again even if that state was already current.
		if (wait == true) gameState = TimedGameState.wait;
		yield return new WaitForSeconds(timer);
		
		gameStateChanged = true;
		gameState = newState;
		
	}
	
	public void AddToScore(int amt) {
		// score is static; the win state passes it on through AddScore.
		score += amt;
		scoreTxt.text = score + "";
		
	}
	
	
}
