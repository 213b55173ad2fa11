/*
 * Runs one level of a block-chopping round as a state machine in Update. The order is a camera
 * intro, up to three chi gathers (one per column of blocks), a strike, and a damage pass. After
 * that comes a retry, an optional gold-piece kick, or a win or loss. Most transitions go through
 * the ChangeState or PlayAnimationDelay coroutines, which park the machine in wait and later set
 * gameState with gameStateChanged true, so each state's entry block runs once. Much of the work is
 * sent by SendMessage to other components on this object, and the statics score, rewards, stats,
 * power and paused are shared by every instance.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class gameManager : MonoBehaviour {
	
	public string lvl;
	public int lvlNum;
	/// <summary>
	/// Used as the level string when no levelData component is found; it is passed unchanged to
	/// BuildLevel.
	/// </summary>
	private string defaultLvl = "default|0|3|1,1,1,1,1,1,|2,2,2,|1,1,1,1,|";
	private levelData levelData;
	private GameObject starUI;
	
	/// <summary>
	/// A gather above limit plus chiLimitBuffer is an overload, for example 1.5 against 1.25 + 0.2
	/// = 1.45.
	/// </summary>
	public static float limit = 1.25f;
	public static float serenity = 1.0f;
	public static float focus = 1.0f;
	public static float chiPiecePowerAmt = 0.1f;
	
	public GameObject duke;
	public GameObject platform;
	
	//chi private variables
	public chiManager chiManager;
	
	//gold Piece varables
	public GameObject goldPiece;
	
	//score variables
	public GUIText scoreTxt;
	
	//alter variables
	public GameObject levelWinGUI;
	
	public savedData savedData;
	
	//Lvl pointer
	public GUIText lvlTxt;
	
	//rewards variables
	public static Array rewards;
	/// <summary>
	/// Statics keep their values between instances of this component; Start sets score and rewards
	/// afresh for each level, and SetStats sets stats.
	/// </summary>
	public static Vector3 stats = new Vector3(1, 1, 1);
	public GameObject pauseScreenGUI;
	public GameObject lostGUI;
	public static bool paused;
	
	//Power variables
	public GameObject powerStrike;
	/// <summary>
	/// Added to each column's chi in the damage pass; this class only reads it.
	/// </summary>
	public static float power;
	
	//Score variable
	public static int score;
	
	//audio variables
	public AudioClip powerchopSound;
	public AudioClip tablebreakSound;
	public AudioClip goldPieceSpawnedSound;
	public AudioClip goldPieceKickedSound;
	public AudioClip bellSound;
	public AudioClip badHitSound;
	public AudioClip punchSound;
	public AudioClip winSound;
	public AudioClip looseSound;
	
	//private variables
	private float chiPower1;
	private float chiPower2;
	private float chiPower3;
	private int numOfBlocks;
	/// <summary>
	/// Counts strikes, including overloads; stars earned are 4 minus this count.
	/// </summary>
	private int numOfStrikes;
	private bool pieceHasBeenClicked;
	/// <summary>
	/// The largest leftover force of any column cleared in this damage pass. Above 3 on a win it
	/// breaks the table.
	/// </summary>
	private float remainingStrikeForce;
	
	/// <summary>
	/// Set on an overload so the damage pass skips the punch sound and fail animation; cleared at
	/// the end of that pass.
	/// </summary>
	private bool chiOverload;
	
	private Vector3 dukeMoveToPos = Vector3.zero;
	
	//private variables involving blocks
	public int numOfColumns = 1;
	/// <summary>
	/// CalcStrike treats the last element of each array as the first block hit and pops from the
	/// end.
	/// </summary>
	public Array row1objects = new Array();
	public Array row2objects = new Array();
	public Array row3objects = new Array();
	
	public GameState gameState;
	/// <summary>
	/// Starts true so the first state's entry block runs. Each state clears it after its one-time
	/// setup.
	/// </summary>
	private bool gameStateChanged = true;
	
	//num of frames that extra chi is allowed before it chi dissipates and forces restart
	public float chiLimitBuffer;
		
	//variables for power chop
	public float powerChopMultiplier = 1.5f;
	public bool powerChopOpportunity = true;
	/// <summary>
	/// This class only reads this flag, in playStrike.
	/// </summary>
	public bool powerChopWindow;
	private bool powerChopAchieved;
	
	/// <summary>
	/// Set only by a press that began inside a chi state, so a release with no matching press is
	/// ignored.
	/// </summary>
	private bool mouseDown;
	

/// <summary>
/// Looks up components by type name and scene objects by tag or name. Start falls back to the
/// default level when the levelData component is missing.
/// </summary>
public void Awake(){
	chiManager = (chiManager)GetComponent("chiManager");
	savedData = (savedData)GetComponent("savedData");
	
	goldPiece = GameObject.FindWithTag("goldPiece");
	starUI = GameObject.Find("StarUI");
	
	GameObject levelDataObj = GameObject.Find("levelData");
	
	levelData = (levelData)levelDataObj.GetComponent("levelData");
}

public void Start () {
	// Score is static, so it must be reset for each level.
	score = 0;
	scoreTxt.text = "0";
	if (!levelData){
		print("cant find the game object levelData");
		lvl = defaultLvl;
		lvlNum = 0;
		rewards = new Array();
		// The fallback rewards hold a single entry at index 0, which matches lvlNum 0.
		rewards.Push(new Vector4(1,1,2,3));
	}
	else{
		print("loading level data, lvl = " + levelData.currentLevel);
		lvl = levelData.currentLevel;
		lvlNum = levelData.lvlNum;
		rewards = (System.Array)levelData.rewards;
	}
	
	
	// These messages go to other components on this object in this order, before the state machine
	// starts.
	SendMessage("SetStats");
	
	SendMessage("BuildLevel", lvl);
	SendMessage("CreateChiPieces", 25);
	SendMessage("SetTutorial", lvlNum);
	lvlTxt.text = "Level 1:" + lvlNum;
	// The camera intro is the first state; cameraMoveIn advances it to chi1 after 3.5 seconds.
	gameState = GameState.cameraIntro;
	duke.animation.Play("idle");
	}
	
/// <summary>
/// Toggles pause. With timeScale at 0, coroutines waiting on WaitForSeconds stall, because that
/// wait uses scaled time. Update also skips all state logic while paused is true.
/// </summary>
public void Pause(){
	if (paused){
		paused = false;
		Time.timeScale = 1;
		pauseScreenGUI.SetActiveRecursively(false);
	}
	else{
		paused = true;
		Time.timeScale = 0;
		pauseScreenGUI.SetActiveRecursively(true);
		pauseScreenGUI.SendMessage("SetRewards", rewards[lvlNum]);
		pauseScreenGUI.SendMessage("SetStats", stats);
	}
}

public void Update () {

	if (!paused){
		
		switch (gameState){
			
			case GameState.cameraIntro:
				if (gameStateChanged){
					SendMessage("IntroMove", 3);
					duke.SendMessage("PlayIntroDelayed", 1);
					// The intro block runs once; the coroutine later sets chi1 and raises
					// gameStateChanged.
					StartCoroutine(cameraMoveIn());
					gameStateChanged = false;
				}				
				break;
			
			case GameState.chi1:
				if (gameStateChanged){
					SendMessage("InitChi"); //bright the screen and blur it
					gameStateChanged = false;
				}
				

				
				if (Input.GetButtonDown("Fire1")){
					// A press counts unless it falls within 30 pixels of both the left and bottom
					// edges, so only the bottom-left 30 by 30 square is ignored.
					if (Input.mousePosition.x > 30 || Input.mousePosition.y > 30){
						mouseDown = true;
						chiManager.DistributeChiPieces();
						chiManager.InitGather();
						SendMessage("ActivateLightChange", 3);

					}
			}
								

				if (Input.GetButtonUp("Fire1") && mouseDown){
					mouseDown = false;
					
					SendMessage("DeactivateLightChange", 0.5f); //but the screen back to normal
					chiManager.StopGather();
					
					gameStateChanged = true;
					
					chiPower1 = chiManager.GetChiPower();
					
					//check to see if you got more chi then you needed?
					if (chiPower1 > limit + chiLimitBuffer){
						// An overload throws the gathered chi away and still uses up a strike.
						// After 1.7 seconds the damage pass hits with power alone.
						chiPower1 = 0;
						chiManager.StartCoroutine(chiManager.ChiDissipate());
						chiOverload = true;
						duke.animation.Play("fall", PlayMode.StopAll);
						numOfStrikes += 1;
						StartCoroutine(ChangeState(GameState.calculateDamage, 1.7f, true));
						if (lvlNum == 1){
							SendMessage("FlipBoard");
						}
						
					}
					else{
						// The column count decides whether this gather is the last. With one
						// column, the chop1 animation plays after 2 seconds and the state becomes
						// playStrike.
						if (numOfColumns == 1){
							chiManager.StartCoroutine(chiManager.ChiGotoLeftArm());
							// From playStrike, the only way on to calculateDamage in this class is
							// AnimationStrikePoint.
							StartCoroutine(PlayAnimationDelay("chop1", 2.0f, GameState.playStrike, true));
						}else{
							chiManager.StartCoroutine(chiManager.ChiGotoLeftArm());
							StartCoroutine(ChangeState(GameState.chi2, 2, true));
						}
					}
				}
				break;
				
			case GameState.chi2:
				if (gameStateChanged){
					SendMessage("InitChi"); //bright the screen and blur it
					gameStateChanged = false;
				}
				

				if (Input.GetButtonDown("Fire1")){
					if (Input.mousePosition.x > 30 || Input.mousePosition.y > 30){
						mouseDown = true;
						chiManager.DistributeChiPieces();
						chiManager.InitGather();
						SendMessage("ActivateLightChange", 3);
					}
				}	
				if (Input.GetButtonUp("Fire1") && mouseDown){
					mouseDown = false;
					SendMessage("DeactivateLightChange", 0.5f); //but the screen back to normal
					chiManager.StopGather();
					
					gameStateChanged = true;
					
					chiPower2 = chiManager.GetChiPower();
					//check to see if you got more chi then you needed?
					if (chiPower2 > limit + chiLimitBuffer){
						// An overload here also clears the first column's chi, so neither column
						// gets chi.
						chiPower1 = 0;
						chiPower2 = 0;
						chiManager.StartCoroutine(chiManager.ChiDissipate());
						chiOverload = true;
						duke.animation.Play("fall", PlayMode.StopAll);
						numOfStrikes += 1;
						StartCoroutine(ChangeState(GameState.calculateDamage, 1.7f, true));
					}
					else{
						// With exactly two columns, the strike starts here; otherwise a third
						// gather follows.
						if (numOfColumns == 2){
							chiManager.StartCoroutine(chiManager.ChiGotoRightArm());
							StartCoroutine(PlayAnimationDelay("chop2", 2.0f, GameState.playStrike, true));
						}
						else{
							chiManager.StartCoroutine(chiManager.ChiGotoRightArm());
							StartCoroutine(ChangeState(GameState.chi3, 2, true));
						}
					}
				}
				break;
				
			case GameState.chi3:
				if (gameStateChanged){
					SendMessage("InitChi"); //bright the screen and blur it
					gameStateChanged = false;
				}
				

				if (Input.GetButtonDown("Fire1")){
					if (Input.mousePosition.x > 30 || Input.mousePosition.y > 30){
						mouseDown = true;
						chiManager.DistributeChiPieces();
						chiManager.InitGather();
						SendMessage("ActivateLightChange", 3);
					}
				}	
				
				if (Input.GetButtonUp("Fire1") && mouseDown){
					mouseDown = false;
					SendMessage("DeactivateLightChange", 0.5f); //but the screen back to normal
					chiManager.StopGather();
					
					gameStateChanged = true;
					
					chiPower3 = chiManager.GetChiPower();
					
					//check to see if you got more chi then you needed?
					if (chiPower3 > limit + chiLimitBuffer){
						chiPower3 = 0;
						chiPower1 = 0;
						chiPower2 = 0;
						chiManager.StartCoroutine(chiManager.ChiDissipate());
						chiOverload = true;
						duke.animation.Play("fall", PlayMode.StopAll);
						numOfStrikes += 1;
						StartCoroutine(ChangeState(GameState.calculateDamage, 1.7f, true));
					}else{
						// The third gather is always the last, since there are at most three rows.
						chiManager.StartCoroutine(chiManager.ChiGotoHead());
						StartCoroutine(PlayAnimationDelay("chop3", 2.0f, GameState.playStrike, true));
					}
				}
				break;
				
			case GameState.playStrike:
				if (gameStateChanged){
					// The strike is counted on entry, once per chop.
					numOfStrikes += 1;
					gameStateChanged = false;
				}
				// Only the first click while the window is open counts. A click outside the window
				// forfeits the power chop for this strike. RenewLevel restores the chance.
				if (Input.GetButtonDown("Fire1") && powerChopOpportunity){
					if (powerChopWindow && !powerChopAchieved){
						powerChopAchieved = true;
						audio.PlayOneShot(powerchopSound);
						SendMessage("AddPowerChop");
						
					}
					else{
						powerChopOpportunity = false;
					}
				}
				break;
				
			case GameState.calculateDamage:
				if (gameStateChanged){
					
					if (powerChopAchieved){ //if you triggered a power chop
						SendMessage("Flash", 0.1f);
						SendMessage("SmallShake", 0.5f);
						powerStrike.SendMessage("Appear");
					}
					else if (!chiOverload){
						audio.PlayOneShot(punchSound);
					}
					
					gameStateChanged = false;
					// Lengths are taken before the strike, so the differences below give the
					// blocks broken per column.
					int numOfRemaining = row1objects.length + row2objects.length + row3objects.length;
					int numOfRemaining1 = row1objects.length;
					int numOfRemaining2 = row2objects.length;
					int numOfRemaining3 = row3objects.length;
					// Only the first numOfColumns rows are struck; column q uses chiPower q plus
					// power.
					for (int q = 1; q <= numOfColumns; q++){
					
						switch (q){
							case 1:
								row1objects = CalcStrike(row1objects, chiPower1 + power);
								
								break;
								
							case 2:
								row2objects = CalcStrike(row2objects, chiPower2 + power);
								break;
								
							case 3:
								int oldRow3Length = row3objects.length;
								row3objects = CalcStrike(row3objects, chiPower3 + power);
								// Adds the blocks broken in the third column to a saved total, for
								// example 4 before and 1 after adds 3.
								savedData.brokenWithHead += (oldRow3Length - row3objects.length);
								break;
									
						}
	
					}
					// Breaking 10 or more in column one or two, or 5 or more in column three,
					// sends an extra message.
					if (numOfRemaining1 - row1objects.length >= 10 || numOfRemaining2 - row2objects.length >= 10){
						SendMessage("BigChopper");
					}
					if (numOfRemaining3 - row3objects.length >= 5){
						SendMessage("HardHead");
					}
					//check to see if the blocks destroyed dont match up.
					int newNumOfBlocks = row1objects.length + row2objects.length + row3objects.length;
					SendMessage("AddBlocksBroken", (numOfRemaining - newNumOfBlocks));
					
					// Nothing broke and there was no overload, so the strike counts as a miss.
					if (numOfRemaining == newNumOfBlocks && !chiOverload){
						duke.animation.Play("chop1fail");
						audio.PlayOneShot(badHitSound);
						
					}
								
					//check to see if you are done, win or loses
					if (newNumOfBlocks > 0){
						// Blocks remain, and the third strike was used, so the level is lost;
						// otherwise play goes on to reOrganize.
						if (numOfStrikes >= 3){
							//you LOST!
							starUI.SendMessage("RemoveStar");
							remainingStrikeForce = 0;
							StartCoroutine(ChangeState(GameState.loose, 1.0f, true));
						}else{
							//regular game moves on.
							StartCoroutine(ChangeState(GameState.reOrganize, 1.0f, true));
							remainingStrikeForce = 0;
							starUI.SendMessage("RemoveStar");
						}
					}else{
						//you won the round
						AddToScore((4 - numOfStrikes) * 10000);
						
						// Clearing the board in one strike with a power chop leads straight to
						// pieceKick, with no wait.
						if (numOfStrikes == 1 && powerChopAchieved){
							print("you have activated a special shot");
							//do the extra mojo, then you win!
							gameState = GameState.pieceKick;
							gameStateChanged = true;
						}else{
							//go right to win
							StartCoroutine(ChangeState(GameState.win, 2.0f, true));
						}
						// This runs alongside either win path; BreakTable also adds 5000 points.
						if (remainingStrikeForce > 3){
							BreakTable();
							SendMessage("BreakTheTable");
						}
					}
					chiOverload = false;
				}
				break;
				
			case GameState.reOrganize:
				if (gameStateChanged){
					bool playMove = false;
					// A single column is never rearranged, so Duke does not move.
					if (numOfColumns > 1){
						playMove = AnalyzeBoard();
					}
					gameStateChanged = false;
					if (playMove){
						// When Duke moves, the next attempt is delayed by 1 second to match
						// MoveDukeX's 1-second tween.
						Invoke("RenewLevel", 1);
					}else{
						RenewLevel();
					}
				}
				break;
			case GameState.pieceKick:
				if (gameStateChanged){
					print("choose a piece to kick, and light it up");
					pieceHasBeenClicked = false;
					SpawnGoldPiece();
					gameStateChanged = false;
					// wait is false, so the state stays pieceKick for 3 seconds, and the entry
					// block does not run again, before the win.
					StartCoroutine(ChangeState(GameState.win, 3, false));
				}
				break;
			case GameState.wait:
				// Update does nothing while in wait; only a pending coroutine or call can set a
				// new state.
				return; //a way to pause the game while animations are played, should not go to wait unless 
				// gameState was changed to something else.
			case GameState.win:
				if (gameStateChanged){
					print("CONGRATULATIONS YOU HAVE WON THE LEVEL");
					audio.PlayOneShot(winSound);
					gameStateChanged = false;

					// After the bow the machine stays in wait, so nothing more happens in the
					// level.
					StartCoroutine(PlayAnimationDelay("bow", 1.0f, GameState.wait, true));
					
					// Sends the level number together with the stars earned.
					SendMessage("SetNewStars", new Vector2(lvlNum, 4 - numOfStrikes));

					SendMessage("AddScore", score);
					
					//unlock new levels!
					Debug.Log("lvlNum is " + lvlNum + "    savedData.levelsUnlocked = "+ savedData.levelsUnlocked);
					// Only finishing the highest unlocked level unlocks another; replaying an
					// earlier level does not.
					if (lvlNum == savedData.levelsUnlocked){
						Debug.Log("you just unlocked a new level!!");
						savedData.levelsUnlocked += 1;
					}
					SpawnLevelWinGUI();
					SendMessage("SaveData");
				}
				break;
			case GameState.loose:
				if (gameStateChanged){
					print("YOU LOST BECAUSE YOU SUCK, SPECIFICALLY YOU SUCK DICKS");
					audio.PlayOneShot(looseSound);
					// Losing freezes time and sets paused directly, so Update stops until
					// something clears paused.
					paused = true;
					Time.timeScale = 0;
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
/// Resets the state for each attempt. numOfStrikes and the rows are kept, so strikes add up across
/// attempts.
/// </summary>
public void RenewLevel(){
	duke.animation.Play("idle");
	gameStateChanged = true;
	gameState = GameState.chi1;
	
	powerChopOpportunity = true;
	powerChopAchieved = false;
	
	chiPower1 = 0;
	chiPower2 = 0;
	chiPower3 = 0;
}

/// <summary>
/// Encodes which rows still hold blocks in curPos. x is set when the second row remains with its
/// first block left of x 0. z is set when the first row remains right of 0. y is set in any other
/// remaining case. With fewer than three columns left, it picks Duke's target x and may merge rows.
/// For example, when only the second row remains, left of 0, curPos is (1,0,0): Duke goes to -1.1,
/// the second row moves into the first, and numOfColumns becomes 1. It returns whether Duke has to
/// move.
/// </summary>
public bool AnalyzeBoard(){
	Vector3 curPos = Vector3.zero;
	int numInRows = 0;
	
	
	if (row2objects.length > 0){
		numInRows += 1;
		if (((GameObject)row2objects[0]).transform.position.x < 0){
			curPos.x = 1;
			}
		else{
			curPos.y = 1;
		}
	}
	if (row3objects.length > 0){
		curPos.y = 1;
		numInRows += 1;
	}
	if (row1objects.length > 0){
		numInRows += 1;
		if (((GameObject)row1objects[0]).transform.position.x > 0){
			curPos.z = 1;
			}else{
			curPos.y = 1;
		}
	}
	
	print("layout is complete " + curPos);

	// With all three columns present, dukeMoveToPos keeps its previous x.
	if (numInRows != 3){
		if (curPos == new Vector3(0, 0, 1)){
			dukeMoveToPos.x = 1.1f;
		}
		else if (curPos == new Vector3(1, 0, 0)){
			dukeMoveToPos.x = -1.1f;
			

			foreach (GameObject item1 in row2objects){
				row1objects.Push(item1);
			}
			row2objects = new Array();
			
			
		}
		else if (curPos == new Vector3(0, 1, 0)){
			dukeMoveToPos.x = 0.0f;
					
			if (row1objects.length == 0 && row2objects.length > 0){
				foreach (GameObject item2 in row2objects){
					row1objects.Push(item2);
				}
				row2objects = new Array();
			}else if(row1objects.length == 0 && row3objects.length > 0){
				foreach (GameObject item3 in row3objects){
					row1objects.Push(item3);
				}
				row3objects = new Array();
			}
		}
		else if (curPos == new Vector3(0, 1, 1)){
			dukeMoveToPos.x = 0.55f; //center it
			
			foreach (GameObject item4 in row3objects){
				row2objects.Push(item4);
			}
			row3objects = new Array();
		}
		else if (curPos == new Vector3(1, 1, 0)){
			
			dukeMoveToPos.x = -0.55f; //center it
			foreach (GameObject item5 in row3objects){
				row1objects.Push(item5);
			}
			row3objects = new Array();
		}
		else{
			dukeMoveToPos.x = 0;
		}
	}
	
	print(row2objects.length + "," + row3objects.length + "," + row1objects.length);
	
	// Counted before any merge; a merge only moves blocks into an empty first or second row.
	numOfColumns = numInRows; //update the amt of columns...
	
	bool isMoving = false;
	// An exact float comparison: Duke moves unless he is already at the target x.
	if (dukeMoveToPos.x != duke.transform.position.x){
		MoveDukeX(dukeMoveToPos.x);
		isMoving = true;
	}
	return isMoving;
}

/// <summary>
/// Walks from the last block backward. Each block whose threshold the force meets breaks, and the
/// force then drops by that block's forceDull; the walk stops at the first block that holds. For
/// example, force 1.0 against blocks with breakThresh 0.5, a higher explodeThresh and forceDull 0.3
/// breaks two blocks (1.0, then 0.7) and stops at 0.4. Only the breakThresh branch adds score.
/// </summary>
public Array CalcStrike(Array curRow, float chiPower){
	float force = chiPower;
	GameObject curObj = null;
	blockProperties curObjAtt = null;
	
	int numToRemove = 0;
	
	// A power chop multiplies the force by powerChopMultiplier, for example 1.0 becomes 1.5.
	if (powerChopAchieved) force *= powerChopMultiplier;

	
	for (int q = curRow.length - 1; q >= 0; q--){
		curObj = (GameObject)curRow[q];
		curObjAtt = (blockProperties)curObj.GetComponent(typeof(blockProperties));

		if (force >= curObjAtt.explodeThresh) {
			numToRemove++;
			SendMessage("InitBreak", curObj);
		} else if(force >= curObjAtt.breakThresh) {
			numToRemove++;
			SendMessage("InitBreak", curObj);
			AddToScore((int)(curObjAtt.breakThresh * 100));
		}else{
			break;
		}
		force -= curObjAtt.forceDull;
		
	}
	// Blocks are popped after the loop, so the indices stay valid during the walk.
	for (int q = 0; q < numToRemove; q++) curRow.Pop();

	
	// Clearing a column pays 5000 plus 1000 per unit of leftover force. For example, 0.4 left
	// gives 5400. If more force is lost than remains, force can go negative and lower the bonus.
	if (curRow.length == 0){
		//add a bonus for cleaning a row, overflow force should also add to bonus

		AddToScore((int)(force * 1000 + 5000));
		if (force > remainingStrikeForce) remainingStrikeForce = force;
	}
	
	return curRow;
}

/// <summary>
/// Shows the win panel at x 1, fills in its data, then after a 2-second delay slides it to x 0 over
/// 1 second.
/// </summary>
public void SpawnLevelWinGUI(){
	levelWinGUI.SetActiveRecursively(true);
	Vector3 winGUIPosition = levelWinGUI.transform.position;
	winGUIPosition.x = 1;
	
	levelWinGUI.transform.position = winGUIPosition;
	
	levelWinGUI.SendMessage("SetRewards", rewards[lvlNum]);
	levelWinGUI.SendMessage("SetStarsEarned", 4 - numOfStrikes);
	levelWinGUI.SendMessage("SetLevelScore", score);
	levelWinGUI.SendMessage("SetTotalScore", savedData.totalScore);
	levelWinGUI.SendMessage("SetLevel", "1:" + lvlNum);
	// Runs before SetStats so the panel shows stats that include this level's reward.
	UpdateStats();
	levelWinGUI.SendMessage("SetStats", stats);
	
	levelWinGUI.SendMessage("MakeActive", 3);
	
	iTween.MoveTo(levelWinGUI, iTween.Hash("x", 0, "time", 1, "delay", 2));
}

/// <summary>
/// Adds the reward for the stars earned to one component of the static stats. For example, reward
/// (1,1,2,3) with two stars adds 2 to stats.x. A star count outside 1 to 3 adds nothing.
/// </summary>
public void UpdateStats(){
	int starsEarned = 4 - numOfStrikes;
	Vector4 levelReward = (Vector4)rewards[lvlNum];
	if (levelReward.x == 1){
		if (starsEarned == 1) stats.x += levelReward.y;
		else if (starsEarned == 2) stats.x += levelReward.z;
		else if (starsEarned == 3) stats.x += levelReward.w;
	}
	else if (levelReward.x == 2){
		if (starsEarned == 1) stats.y += levelReward.y;
		else if (starsEarned == 2) stats.y += levelReward.z;
		else if (starsEarned == 3) stats.y += levelReward.w;
	}
	else if (levelReward.x == 3){
		if (starsEarned == 1) stats.z += levelReward.y;
		else if (starsEarned == 2) stats.z += levelReward.z;
		else if (starsEarned == 3) stats.z += levelReward.w;
	}
}

public IEnumerator cameraMoveIn(){
	yield return new WaitForSeconds(3.5f);
	gameStateChanged = true;
	gameState = GameState.chi1;
}


/// <summary>
/// Moves the machine into the damage pass; nothing in this class calls it.
/// </summary>
public void AnimationStrikePoint(){
	gameStateChanged = true;
	gameState = GameState.calculateDamage;

}

/// <summary>
/// Waits, plays the animation, then sets newState. A newState equal to the enum's zero value leaves
/// the state unchanged, which is wait when wait is true.
/// </summary>
public IEnumerator PlayAnimationDelay(string nextAnimation, float timer, GameState newState, bool wait){
	
	if (wait) gameState = GameState.wait; //this wraps the argument wait
	
	yield return new WaitForSeconds(timer);
	duke.animation.Play(nextAnimation);
	if (newState != 0){
		gameStateChanged = true;
		gameState = newState;
	}
}

/// <summary>
/// With wait false, the current state keeps running until the timer ends.
/// </summary>
public IEnumerator ChangeState(GameState newState, float timer, bool wait){

	if (wait) gameState = GameState.wait;
	
	yield return new WaitForSeconds(timer);
	gameStateChanged = true;
	gameState = newState;
	
}

/// <summary>
/// Tweens Duke to the new x over 1 second, playing StepLeft for a positive shift and StepRight
/// otherwise.
/// </summary>
public void MoveDukeX(float newX){
	print("moving duke to " + newX);
	
	float dir = newX - duke.transform.position.x;
	Vector3 endPos = duke.transform.position;
	endPos.x = newX;
	
	if (dir == 0) return;
	if (dir > 0) {
		duke.animation.Play("StepLeft");
		iTween.MoveTo(duke, endPos, 1.0f);
		
	}else{
		duke.animation.Play("StepRight");
		iTween.MoveTo(duke, endPos, 1.0f);
	}
}

public void AddToScore(int amt){
	score += amt;
	scoreTxt.text = score + "";
}

/// <summary>
/// Needs a scene object tagged "table"; making its collider a trigger stops it blocking other
/// colliders.
/// </summary>
public void BreakTable(){
	AddToScore(5000);
	audio.PlayOneShot(tablebreakSound);
	GameObject table = GameObject.FindWithTag("table");
	table.animation.Play("break"); //play the animation
	table.collider.isTrigger = true;
}

public void SpawnGoldPiece(){
	print("spawned a gold piece");
	audio.PlayOneShot(goldPieceSpawnedSound);
	
	// Resets the piece above the table, then launches it with a random spin and an upward push.
	goldPiece.transform.position = new Vector3(0, 0.5f, -1);
	goldPiece.rigidbody.WakeUp();
	goldPiece.rigidbody.useGravity = true;
	goldPiece.rigidbody.AddTorque(Random.Range(250, 500), Random.Range(250, 500), 0);
	// The push goes toward negative x on a coin flip, and always on levels 1, 3 and 4; otherwise
	// it goes toward positive x.
	if (Random.value > 0.5f || lvlNum == 1 || lvlNum == 3 || lvlNum == 4)
		goldPiece.rigidbody.AddForce(Random.Range(-50, -100), Random.Range(350, 375), 150);
	else
		goldPiece.rigidbody.AddForce(Random.Range(50, 100), Random.Range(350, 375), 150);
	
}

/// <summary>
/// Pays 15000, freezes the piece where it is, and sends Duke to a kick pose on the piece's side,
/// with a different offset for each side.
/// </summary>
public void PieceKicked(){
	
	print("you clicked the gold piece");
	AddToScore(15000);
	
	pieceHasBeenClicked = true;
	
	//stop the piece
	goldPiece.rigidbody.useGravity = false;
	goldPiece.rigidbody.freezeRotation = true; 
	goldPiece.rigidbody.velocity = Vector3.zero;
	goldPiece.collider.isTrigger = false;
	
	if (goldPiece.transform.position.x - duke.transform.position.x > 0){
		duke.animation.Play("kickLeft", PlayMode.StopAll);
		duke.SendMessage("SetNewPos", goldPiece.transform.position + new Vector3(-0.5f, -0.75f, -0.75f));
	}else{
		duke.animation.Play("kickRight", PlayMode.StopAll);
		duke.SendMessage("SetNewPos", goldPiece.transform.position + new Vector3(0.5f, -0.7f, 0));
	}
}

/// <summary>
/// Flies the piece to the bell on its side of the screen in 0.5 seconds; RingBell runs when the
/// tween ends.
/// </summary>
public void Kicked(){
	//Duke will now animate kicking
	print ("the moment of kick is here");
	audio.PlayOneShot(goldPieceKickedSound);
	
	if (goldPiece.transform.position.x > 0){
		iTween.MoveTo(goldPiece, iTween.Hash("x", 5.7f, "y", 2.59f, "z", 10, "time", 0.5f, "easetype", "linear", "oncomplete", "RingBell", "oncompletetarget", this.gameObject));
	}else{
		iTween.MoveTo(goldPiece, iTween.Hash("x", -5.8f, "y", 2.59f, "z", 10, "time", 0.5f, "easetype", "linear", "oncomplete", "RingBell", "oncompletetarget", this.gameObject));
	}
}

/// <summary>
/// Clears the tween velocity, then turns gravity and rotation back on and adds force and torque so
/// the piece bounces off the bell.
/// </summary>
public void RingBell(){
						
	SendMessage("RungABell", lvlNum);
	audio.PlayOneShot(bellSound);
	goldPiece.rigidbody.velocity = Vector3.zero;
	//bounce the gold piece off the bell
	goldPiece.rigidbody.useGravity = true;
	goldPiece.rigidbody.freezeRotation = false;
	goldPiece.rigidbody.AddForce(0, 350, -200);
	goldPiece.rigidbody.AddTorque(5000, 0, 0);
	
	if (goldPiece.transform.position.x > 0){
		print ("ring bell on screen left");
	}else{
		print ("ring the bell screen right");
	}
}

}
