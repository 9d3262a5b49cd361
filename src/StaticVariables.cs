/*
 * Holds shared game state as static fields that any script reads and writes directly, with
 * defaults set when the class loads. resetValues restores health to 100, the timer to 60 and the
 * death, attack, pause and animal-death values.
 */
using UnityEngine;

public class StaticVariables {
	
	public static bool 	soundsEnabled = true;
	public static bool 	isHorseMoving ;
	public static int   mScore ;
	public static float mHealth = 100.0f ;
	public static bool  TigerAttack ;
	public static bool  isDeathAppear;
	public static bool  CrocodileHealth;
	public static bool  game_Pause ;
	public static bool  isTouchPressed;
	public static bool 	isJumpButton;
	public static int   hurdlecrossed;
	public static int 	gameMode = 2;
	public static bool  hurdleTouched;
	public static int   score ;
	public static float timeFloat = 60;
	public static bool  isGameOver;
	public static int   currentLevel;
	public static float xpos;
	public static float ypos;
	public static float zpos;
	public static int   HorseSelect;
	public static int   NoofAnimalsDied ;
	public static int   TigerID = 1;
	public static bool  isAttackAppear;
	public static bool  iseffects = true;
	public static bool  isSound = true ;
	public static bool  issetting = true ;

	
	void Start () {
		isGameOver = false ;
	}

	/// <summary>
	/// Score, mScore, hurdle counters, isGameOver and level data are not touched here, so they keep
	/// their values across a reset.
	/// </summary>
	public static void resetValues(){
		CrocodileHealth = false ;
		isDeathAppear =false ;
		timeFloat = 60.0f;
		NoofAnimalsDied = 0;
		mHealth = 100.0f ;
		TigerAttack =false ;
		NoofAnimalsDied = 0 ;
		game_Pause = false ;

	}
}
