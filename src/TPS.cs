/*
 * Drives the third-person player's HUD and interactions. Each frame it raises or lowers a
 * visibility meter from the shared GameConstants.visiable flag, fails the mission when the meter
 * fills, and turns an on-screen arrow toward the current objective. Trigger and collision
 * callbacks show or hide context buttons and store the object the player stands at in doorObject,
 * currentDoorScript or bombDisposal. The button handlers open the matching minigame panel and hide
 * the HUD; the completion handlers restore the HUD, open or remove the stored object and move
 * playerTargetDestination along per-level waypoint arrays. A completion handler depends on the
 * matching stay callback having stored its object before the button was pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TPS : MonoBehaviour
{

		public WeaponSelectionScript weaponSelectionScript;
		public ButtonsHintScript buttonHint_Script;
		public PlayerWeapons playerWeaponScript;
		public GameOverScript gameOverScript;
		
		/// <summary>
		/// fps_Player and fps_Player_camera receive the copied TPS pose, while fps_Player_Parent is
		/// the object switched on by SwitchToFPS. tpsCamera is the reference for the arrow maths
		/// and is switched off during lock picking.
		/// </summary>
		public GameObject fps_Player_Parent, fps_Player, fps_Player_camera, tpsCamera;
		public GameObject tps_Player;
		public GameObject fps_UI, tps_UI;
		public GameObject securityDoorHacking_UI;
		public GameObject securityHacking_UI;
		public GameObject dataTransfer_UI;
		public GameObject cameraDisable_UI;
		public GameObject fileStealing_UI;
		public GameObject securityPassCode_UI;
		public GameObject bombDeffused_UI;
		public GameObject crouch_Button, stand_Button;
		public GameObject action_Button;
		public GameObject door_Button, hackDoorButton, securityHacking_Button,
    dataTransfer_Button,
    cameraDisable_Button;
		public GameObject fileSteal_Button;
		public GameObject passCode_Button, bombDeffused_Button;
		/// <summary>
		/// Set by OnTriggerStay and read by the completion handlers. Its meaning depends on the
		/// tag: for "doorhacking" it holds the trigger's first child, so DoorIsHacked reaches the
		/// trigger through its parent; for the other tags it holds the trigger object itself.
		/// </summary>
		public GameObject doorObject;
		/// <summary>
		/// Assigned by the "doorcrack" and "cardcode" stays. OpenTheDoor and PassCode_is_Accepted
		/// call OpenTheCurrentDoor on it, so one of those triggers must have been entered first.
		/// </summary>
		public DoorCracking currentDoorScript;
		/// <summary>
		/// Assigned by the "bombdiffusion" stay; Bomb_is_Deffused switches on its greenSprite.
		/// </summary>
		public BoomDisposal bombDisposal;
		/// <summary>
		/// Scales the 0–1 fill amount into the shown number. With 100, a fill of 0.45 is shown as
		/// "45".
		/// </summary>
		public int visibiltyOffset=100;
		public Image visibilityBg_Image;
		public Sprite greenBgBar_Sprite, redBgBar_Sprite;
		public Image whiteProgressBar_Image;
		public Text visibilityText;
		/// <summary>
		/// Only used to set the first visibility text in Start; Update then overwrites it from the
		/// fill amount.
		/// </summary>
		public float visibiltyPercentage=0f;

		//lockObjects
		public GameObject lockMainObject,lockCamera,lockMainCanvas;
		public LockPinScript lockPinScript;
		public DifficultyManagerScript difficultyManagerScript;
		public PinHitScript pinHitScript;
		public SecurityDoor securityDoor_Script;
		public SecurityHacking securityHacking_Script;
		public DataTransferScript dataTransfer_Script;
		public CameraDisbleScript cameraDisableScript;
		public ElevatorWorking elevatorWorking_Script;
		public StealingFile stealingFiles_Script;
		public PassCodeSecurityDoor passCodeDoor_Script;
		public BombDiffusionScript bombDiffusion_Script;
		public AudioSource button,stayInvisible_Clip,cardCollect_Sound;
		/// <summary>
		/// Gates the warning clip so that repeated trigger entries don't restart it. It is cleared
		/// when the clip plays and set again 1.5 s later by invisibleSoundEnable_Again.
		/// </summary>
		bool invisibleSoundBool=true;

		//sit stand button
		public Sprite stand_Sprite, sit_Sprite;
		/// <summary>
		/// The waypoint that the arrow and distance text follow. Update dereferences it every frame
		/// until game over, so it must be set for the current level.
		/// </summary>
		public GameObject playerTargetDestination;

		// - - - Arrow Pointing to Target - - - 
		public Transform targetPointing_Arrow;
		public Text distance_Text;
		public Transform targetDirection;
		public Text diirectionDistanceText;
		/// <summary>
		/// RectTransform of tps_UI's parent. ArrowPosition_To_TargetDirection uses its size to turn
		/// viewport coordinates into canvas coordinates.
		/// </summary>
		RectTransform CanvasRect;

// - - - - Levels Arrow - - - 
		public GameObject[] ArrowTargetLevel_1;
		public GameObject[] ArrowTargetLevel_2;
		public GameObject[] ArrowTargetLevel_3;
		public GameObject[] ArrowTargetLevel_4;
		public GameObject[] ArrowTargetLevel_5;
		public GameObject[] ArrowTargetLevel_6;
		public GameObject[] ArrowTargetLevel_7;
		public GameObject[] ArrowTargetLevel_8;
		public GameObject[] ArrowTargetLevel_9;
		public GameObject[] ArrowTargetLevel_10;
		//levels parts;
		public GameObject[] level1Parts;
		public GameObject[] level2Parts;
		public GameObject[] level3Parts;
		public GameObject[] level4Parts;
		public GameObject[] level5Parts;
		public GameObject[] level6Parts;
		public GameObject[] level7Parts;
		public GameObject[] level8Parts;
		public GameObject[] level9Parts;
		public GameObject[] level10Parts;

		int levelTargetNumber;

		// - - - - - - - - - - - - - - - - - - 

// - - - Pass code - - - -
		public GameObject passCodeBar;
		/// <summary>
		/// Four text slots. Slot k shows passCode_Numbee[LevelNo-1, k, 0].
		/// </summary>
		public Text[] passCodeBar_Text;
		/// <summary>
		/// A 10×4×1 table: the first index is LevelNo-1, the second is the digit slot, and the
		/// third is always 0. A level number outside 1..10 would index out of range in
		/// GeneratePassCode.
		/// </summary>
		public int[,,] passCode_Numbee = new int[ , ,] { {{3},  {9}, {4}, {0}}, 
				  																		 {{1},  {6}, {0}, {3}},
				  																		 {{2},  {3}, {8},  {9}}, 
				  																		 {{9},  {8}, {2},  {6}},
				  																		 {{3},  {9}, {5},  {1}},
				  																		 {{2},  {5}, {0},  {1}},
				  																		 {{2},  {9}, {7},  {3}},
				  																		 {{1},  {8}, {5},  {0}},
				  																		 {{2},  {3}, {7},  {8}},
				  																		 {{3},  {2}, {1},  {0}} };

				  																		

// - - - - - - - - - - - - 
// - - - - - - - - - - 
	bool isStand=true;
	/// <summary>
	/// Starts at 2 because in level 5 the lock-picked door already used waypoint and part index 1.
	/// Each defusal moves from [n-1] to [n] and then increments: the first targets
	/// ArrowTargetLevel_5[2] and swaps level5Parts[1]→[2], and the second uses 3.
	/// </summary>
	int bombDeffusedNumber=2;

// - - Final Destinations - 
public GameObject[] finalDestinations;
/// <summary>
/// CheckTotalKills compares this for equality with the level's required total. The final
/// destination is switched on only when that call happens at the exact count.
/// </summary>
public int killCount=0;

    /// <summary>
    /// Hides every context button and minigame panel so they appear only through triggers. Then it
    /// picks the first waypoint and snaps the FPS rig onto the TPS player.
    /// </summary>
    void Start()
    {
			// Cached once. ArrowPosition_To_TargetDirection depends on this parent keeping its
			// size.
			CanvasRect = tps_UI.transform.parent.GetComponent<RectTransform>();
			action_Button.SetActive(false);
			
			visibilityText.text = visibiltyPercentage.ToString();
			door_Button.SetActive(false);
			hackDoorButton.SetActive(false);
			securityDoorHacking_UI.SetActive(false);
			securityHacking_Button.SetActive(false);
			securityHacking_UI.SetActive(false);
			dataTransfer_Button.SetActive(false);
			dataTransfer_UI.SetActive(false);
			cameraDisable_Button.SetActive(false);
			cameraDisable_UI.SetActive(false);
			fileSteal_Button.SetActive(false);
			fileStealing_UI.SetActive(false);
			passCode_Button.SetActive(false);
			securityPassCode_UI.SetActive(false);
			bombDeffused_Button.SetActive(false);
			bombDeffused_UI.SetActive(false);
			// Must run here because Start comes before the first Update, which dereferences
			// playerTargetDestination.
			StartPointingArrow_To_Target();
			passCodeBar.SetActive(false);

			GetFPSonTPS_Position();
	
    }
			/// <summary>
			/// Copies the TPS position and Euler angles onto both the FPS body and its camera.
			/// Unlike SwitchToFPS, it adds no 0.5 height offset.
			/// </summary>
			void GetFPSonTPS_Position(){
				fps_Player.transform.position=new Vector3(tps_Player.transform.position.x,
													tps_Player.transform.position.y,
													tps_Player.transform.position.z);
				fps_Player_camera.transform.eulerAngles=new Vector3(tps_Player.transform.eulerAngles.x,
													tps_Player.transform.eulerAngles.y,
													tps_Player.transform.eulerAngles.z);

				fps_Player.transform.eulerAngles=new Vector3(tps_Player.transform.eulerAngles.x,
													tps_Player.transform.eulerAngles.y,
													tps_Player.transform.eulerAngles.z);

			}
			// - - - - - - - set target pointing arrow TargetPoint - - 
			void StartPointingArrow_To_Target(){
				// Only levels 1–10 are handled; any other value leaves playerTargetDestination as
				// set in the Inspector.
				switch(GameConstants.LevelNo){
					case 1:
									playerTargetDestination=ArrowTargetLevel_1[0].gameObject;
									break;
					case 2:
									playerTargetDestination=ArrowTargetLevel_2[0].gameObject;
									break;
					case 3:
									playerTargetDestination=ArrowTargetLevel_3[0].gameObject;
									break;
					case 4:
									playerTargetDestination=ArrowTargetLevel_4[0].gameObject;
									break;
					case 5:
									playerTargetDestination=ArrowTargetLevel_5[0].gameObject;
									break;
					case 6:
									playerTargetDestination=ArrowTargetLevel_6[0].gameObject;
									break;
					case 7:
									playerTargetDestination=ArrowTargetLevel_7[0].gameObject;
									break;
					case 8:
									playerTargetDestination=ArrowTargetLevel_8[0].gameObject;
									break;
					case 9:
									playerTargetDestination=ArrowTargetLevel_9[0].gameObject;
									break;
					case 10:
									playerTargetDestination=ArrowTargetLevel_10[0].gameObject;
									break;
				}
			}
			// - - - - - - - - 
    void Update()
    {
			
				// The fill rises 0.15 per second while visible and falls 0.2 per second otherwise.
				// Image.fillAmount is clamped to 0–1, so filling from empty takes about 6.7 s of
				// steady exposure, and draining from full takes 5 s.
				if(GameConstants.visiable){
					whiteProgressBar_Image.fillAmount += (0.15f*Time.deltaTime);
					visibilityText.text=((int)(whiteProgressBar_Image.fillAmount*visibiltyOffset)).ToString();
				}else{
					whiteProgressBar_Image.fillAmount -= (0.2f*Time.deltaTime);
					visibilityText.text=((int)(whiteProgressBar_Image.fillAmount*visibiltyOffset)).ToString();
				}
				// With visibiltyOffset at 100, red starts once the shown value passes 60.
				if(whiteProgressBar_Image.fillAmount>0.6f){ //60
					visibilityBg_Image.sprite=redBgBar_Sprite;
				}else{
					visibilityBg_Image.sprite=greenBgBar_Sprite;
				}

				// A full meter fails the mission. Clearing visiable makes later frames drain
				// instead of fill. Resetting the fill to 0 stops this branch from calling
				// MissionFailed again on the next frame.
				if(whiteProgressBar_Image.fillAmount>=1f){ //100
					GameConstants.isGameOver=true;
					GameConstants.isPlayerVisible=true;
					GameConstants.visiable=false;
					gameOverScript.MissionFailed(0.3f);
					whiteProgressBar_Image.fillAmount=0;
				}
				
				// The arrow freezes after game over, which the completion handlers also set.
				if(!GameConstants.isGameOver){
						ArrowRotation_To_TargetDirection();
				}
    }
			// - - - - - - - - -
				void ArrowRotation_To_TargetDirection(){

           // Vector3.Angle gives an unsigned 0–180; the sign comes from the cross product dotted
           // with camera up. A target straight to the camera's right gives Cross(right, forward) =
           // down, so the angle becomes -90, a clockwise z turn. A target straight ahead gives 0.
           Transform camTransform = tpsCamera.transform;
 
           var vectorToTarget = playerTargetDestination.transform.position - camTransform.position;
           float angle = Vector3.Angle(vectorToTarget, camTransform.forward);
           Vector3 cross = Vector3.Cross(vectorToTarget, camTransform.forward);
           angle *= Mathf.Sign(Vector3.Dot(cross, camTransform.up));
           targetPointing_Arrow.transform.localEulerAngles=new Vector3(0,0,angle);

					 // The int cast truncates, so 1.9 m hides the text and its background image,
					 // while 2.0 m shows them.
					 float distance=Vector3.Distance(playerTargetDestination.transform.position,camTransform.position);
					 distance_Text.text=((int)distance).ToString()+"m";
					 if((int)distance < 2){
						distance_Text.gameObject.SetActive(false);
						distance_Text.transform.parent.GetComponent<Image>().enabled=false;
					 }else if((int)distance >= 2 ){
						distance_Text.gameObject.SetActive(true);
						distance_Text.transform.parent.GetComponent<Image>().enabled=true;
					 }
				}

			// - Position Rotation Hiding.
			  void ArrowPosition_To_TargetDirection(){

					// The viewport point (0–1) is shifted to canvas coordinates centred on zero,
					// as x·width − width/2. On a 1280-wide canvas, a viewport x of 0.75 gives 960
					// − 640 = 320. The clamps to ±420 and ±265 then hold the marker inside that
					// box.
					Vector2 screenPoint=tpsCamera.GetComponent<Camera>().WorldToViewportPoint(playerTargetDestination.transform.position);

					var worldObject_ScreenPosition=new Vector2(
						((screenPoint.x*CanvasRect.sizeDelta.x)-(CanvasRect.sizeDelta.x*0.5f)),
						((screenPoint.y*CanvasRect.sizeDelta.y)-(CanvasRect.sizeDelta.y*0.5f)));
						
						Debug.Log("wolrd object: "+worldObject_ScreenPosition);
					worldObject_ScreenPosition.x=Mathf.Clamp(worldObject_ScreenPosition.x, -420, 420);
					worldObject_ScreenPosition.y=Mathf.Clamp(worldObject_ScreenPosition.y, -265f, 265f);
					targetDirection.GetComponent<RectTransform>().anchoredPosition=worldObject_ScreenPosition;

					Transform camTransform = tpsCamera.transform;
 
					float distance=Vector3.Distance(playerTargetDestination.transform.position,camTransform.position);
					diirectionDistanceText.text=((int)distance).ToString()+"m";
				}
			 //
			 void Arrow_To_TargetDirection(){
				  
				  // Here the viewport point is turned into screen pixels and clamped to a 20-pixel
				  // margin from each edge. z is zeroed before the point is written as the
				  // RectTransform's position.
				  Vector3 viewportPostion=tpsCamera.GetComponent<Camera>().WorldToViewportPoint(playerTargetDestination.transform.position);
				  Vector3 screenPoint=tpsCamera.GetComponent<Camera>().ViewportToScreenPoint(viewportPostion);
				  Debug.Log("screen point position: "+screenPoint);

					screenPoint.x=Mathf.Clamp(screenPoint.x, 20, Screen.width-20);
					screenPoint.y=Mathf.Clamp(screenPoint.y, 20, Screen.height-20);

					screenPoint.z=0f;
					targetDirection.transform.GetComponent<RectTransform>().position=screenPoint;

					Transform camTransform = tpsCamera.transform;
					float distance=Vector3.Distance(playerTargetDestination.transform.position,camTransform.position);
					diirectionDistanceText.text=((int)distance).ToString()+"m";
			 }

			// - - - - Switch to FPS-----
			public void SwitchToFPS(){
				button.Play();
				fps_Player.transform.position=new Vector3(tps_Player.transform.position.x,
													tps_Player.transform.position.y+0.5f,
													tps_Player.transform.position.z);
				fps_Player_camera.transform.eulerAngles=new Vector3(tps_Player.transform.eulerAngles.x,
													tps_Player.transform.eulerAngles.y,
													tps_Player.transform.eulerAngles.z);

				fps_Player.transform.eulerAngles=new Vector3(tps_Player.transform.eulerAngles.x,
													tps_Player.transform.eulerAngles.y,
													tps_Player.transform.eulerAngles.z);

			// - - - - - - - 
					weaponSelectionScript.changeFTPS=true;
					buttonHint_Script.changeFTPS=true;
				
					tps_UI.SetActive(false);
					fps_UI.SetActive(true);
					tps_Player.SetActive(false);
					fps_Player_Parent.SetActive(true);

					// Called after fps_Player_Parent is switched on; the offset is
					// GameConstants.weaponIndex + 1.
					playerWeaponScript.MyCurrentWeapon(GameConstants.weaponIndex+1);
					// Makes the post-process component on the FPS camera's first child match the
					// TPS camera's enabled state.
					if(tpsCamera.GetComponent<PostprocessStarter>().enabled){
							fps_Player_camera.transform.GetChild(0).GetComponent<PostprocessStarter>().enabled=true;
					}else{
							fps_Player_camera.transform.GetChild(0).GetComponent<PostprocessStarter>().enabled=false;
					}
					crouch_Button.SetActive(true);
				
			}

			/// <summary>
			/// The button swap happens 0.2 s after the tap. Each tap starts its own coroutine, so
			/// taps inside that window queue further swaps.
			/// </summary>
			public void CrouchButton_OnClick(){
				StartCoroutine(DisableCrouchButton());
			}
			public void StandButton_OnClick(){
				StartCoroutine(EnableCrouchButton());
			}

			IEnumerator DisableCrouchButton(){
				yield return new WaitForSeconds(0.2f);
				crouch_Button.SetActive(false);
				stand_Button.SetActive(true);
			}			
			IEnumerator EnableCrouchButton(){
				yield return new WaitForSeconds(0.2f);
				stand_Button.SetActive(false);
				crouch_Button.SetActive(true);
			}


			/// <summary>
			/// Both arrays are indexed by LevelNo-1, so they need an entry for every level that
			/// calls this.
			/// </summary>
			public void CheckTotalKills(){
				if(LevelConstans.totalKills[GameConstants.LevelNo-1]==killCount){
						finalDestinations[GameConstants.LevelNo-1].SetActive(true);
				}
			}

			// - - - - - - -  
			IEnumerator invisibleSoundEnable_Again(){
					yield return new WaitForSeconds(1.5f);
					if(!GameConstants.isGameOver){
						invisibleSoundBool=true;
					}
			}
			// - - - - -
    void OnTriggerEnter(Collider other){
			// Entering a "visibilty" zone starts the meter filling. The warning clip plays at most
			// once per 1.5 s window.
			if(other.gameObject.tag=="visibilty"){
				GameConstants.visiable=true;
				if(invisibleSoundBool && !GameConstants.isGameOver){
					stayInvisible_Clip.Play();
					invisibleSoundBool=false;
					StartCoroutine(invisibleSoundEnable_Again());
				}
				
			}

			// "stopfiring" zones clear goingToShoot and set stopFiring in the shared
			// GameConstants.
			if(other.gameObject.tag=="stopfiring"){
				GameConstants.goingToShoot=false;
				GameConstants.stopFiring=true;
			}
			// Only levels 1, 3, 6 and 9 react; in other levels the card sound plays but the card
			// stays. Level 9 jumps to waypoint 2 because its lock-picked door uses index 1.
			// Destroying the card keeps this branch from running twice.
			if(other.gameObject.tag=="securitycard"){
				cardCollect_Sound.Play();
				
					if(GameConstants.LevelNo==1){
						playerTargetDestination=ArrowTargetLevel_1[1].gameObject;
						level1Parts[0].SetActive(false);
						level1Parts[1].SetActive(true);
						passCodeBar.SetActive(true);
						GeneratePassCode();
						Destroy(other.gameObject);
					}
					if(GameConstants.LevelNo==3){
						playerTargetDestination=ArrowTargetLevel_3[1].gameObject;
						level3Parts[0].SetActive(false);
						level3Parts[1].SetActive(true);
						passCodeBar.SetActive(true);
						GeneratePassCode();
						Destroy(other.gameObject);
					}
					if(GameConstants.LevelNo==6){
						playerTargetDestination=ArrowTargetLevel_6[1].gameObject;
						level6Parts[0].SetActive(false);
						level6Parts[1].SetActive(true);
						passCodeBar.SetActive(true);
						GeneratePassCode();
						Destroy(other.gameObject);
					}
					if(GameConstants.LevelNo==9){
						playerTargetDestination=ArrowTargetLevel_9[2].gameObject;
						level9Parts[0].SetActive(false);
						level9Parts[1].SetActive(true);
						passCodeBar.SetActive(true);
						GeneratePassCode();
						Destroy(other.gameObject);
					}
			}
			
    }
    /// <summary>
    /// Runs on every physics step inside a trigger, so buttons and stored references are set again
    /// continuously. Once the level is complete, visiable is forced false so the meter drains even
    /// inside a zone.
    /// </summary>
    void OnTriggerStay(Collider other){
			if(other.gameObject.tag=="visibilty"){
					if(!GameConstants.isLevelComplete){
						GameConstants.visiable=true;
					}else{
						GameConstants.visiable=false;
					}
			}
			// when near to crack door
			if(other.gameObject.tag=="doorcrack"){
				door_Button.SetActive(true);
				doorObject=other.gameObject;
				currentDoorScript=other.gameObject.GetComponent<DoorCracking>();
			}

			// for prison door. 
			if(other.gameObject.tag=="prison"){
				// Switching the trigger off keeps the next physics step from starting
				// Calling_MissionSuccessful again. "elevator", "elevator2" and "complete" use the
				// same pattern.
				StartCoroutine(gameOverScript.Calling_MissionSuccessful());
				other.gameObject.SetActive(false);
			}
			// when near to hack secret door
			if(other.gameObject.tag=="doorhacking"){
				hackDoorButton.SetActive(true);
				// Stores the trigger's first child, which DoorIsHacked rotates.
				doorObject=other.gameObject.transform.GetChild(0).gameObject;
			}
			// when security hacking
			if(other.gameObject.tag=="securityhacking"){
				securityHacking_Button.SetActive(true);
				doorObject=other.gameObject;
			}
			// when data transfering
			if(other.gameObject.tag=="datatransfering"){
				dataTransfer_Button.SetActive(true);
				doorObject=other.gameObject;
			}
			// when camera disableing
			if(other.gameObject.tag=="cameradisable"){
				cameraDisable_Button.SetActive(true);
				doorObject = other.gameObject;
			}
			// when near to elevator call
			if(other.gameObject.tag=="elevator"){
				// Switched off after the call so the elevator starts only once.
				elevatorWorking_Script.StartElevatorWorking();
				other.gameObject.SetActive(false);
			}
			// for elevator2
			if(other.gameObject.tag=="elevator2"){
				StartCoroutine(gameOverScript.Calling_MissionSuccessful());
				other.gameObject.SetActive(false);
			}
			// when files stealing
			if(other.gameObject.tag=="filesteal"){
				fileSteal_Button.SetActive(true);
				doorObject=other.gameObject;
			}
			// when file cardcode
			if(other.gameObject.tag=="cardcode"){
				passCode_Button.SetActive(true);
				doorObject=other.gameObject;
				currentDoorScript=other.gameObject.GetComponent<DoorCracking>();
			}
			// when bombDiffusion
			if(other.gameObject.tag=="bombdiffusion"){
				bombDeffused_Button.SetActive(true);
				bombDisposal=other.gameObject.GetComponent<BoomDisposal>();
			}
			// JumpOver / ClimbUP / StepUp
			if (other.gameObject.tag == "JumpOver")
			{
				action_Button.SetActive(true);
			}
			else if (other.gameObject.tag == "ClimbUp")
			{
				action_Button.SetActive(true);
			}
			else if (other.gameObject.tag == "StepUp")
			{
				action_Button.SetActive(true);
			}

			if(other.gameObject.tag=="complete"){
				StartCoroutine(gameOverScript.Calling_MissionSuccessful());
				other.gameObject.SetActive(false);
			}
    }
    /// <summary>
    /// The "doorcrack", "doorhacking", "securityhacking" and "datatransfering" exits clear
    /// doorObject. The "filesteal", "cardcode" and "bombdiffusion" exits only hide their buttons
    /// and keep the stored reference.
    /// </summary>
    void OnTriggerExit(Collider other){
			if(other.gameObject.tag=="visibilty"){
				GameConstants.visiable=false;
			}
			if(other.gameObject.tag=="doorcrack"){
				door_Button.SetActive(false);
				doorObject=null;
			}

			// when near to hack secret door
			if(other.gameObject.tag=="doorhacking"){
				hackDoorButton.SetActive(false);
				doorObject=null;
			}
			// when security hacking
			if(other.gameObject.tag=="securityhacking"){
				securityHacking_Button.SetActive(false);
				doorObject=null;
			}
			// when data transfering
			if(other.gameObject.tag=="datatransfering"){
				dataTransfer_Button.SetActive(false);
				doorObject=null;
			}
			// when camera disableing
			if(other.gameObject.tag=="cameradisable"){
				cameraDisable_Button.SetActive(false);
				doorObject = other.gameObject;
			}
			// when files stealing
			if(other.gameObject.tag=="filesteal"){
				fileSteal_Button.SetActive(false);
			}
			// when passcode
			if(other.gameObject.tag=="cardcode"){
				passCode_Button.SetActive(false);
			}
			// when bombDiffusion
			if(other.gameObject.tag=="bombdiffusion"){
				bombDeffused_Button.SetActive(false);
			}
			// when jumpovering
			if (other.gameObject.tag == "JumpOver")
			{
				action_Button.SetActive(false);
			}
			else if (other.gameObject.tag == "ClimbUp")
			{
				action_Button.SetActive(false);
			}
			else if (other.gameObject.tag == "StepUp")
			{
				action_Button.SetActive(false);
			}
    }
			
		// - - - - - Generate Passcode 
		void GeneratePassCode(){
			// Each slot reads digit k of the row for LevelNo-1; the last index is always 0 because
			// the table's third dimension has length 1.
			passCodeBar_Text[0].text=passCode_Numbee[GameConstants.LevelNo-1,0,0].ToString();
			 passCodeBar_Text[1].text=passCode_Numbee[GameConstants.LevelNo-1,1,0].ToString();
			  passCodeBar_Text[2].text=passCode_Numbee[GameConstants.LevelNo-1,2,0].ToString();
			   passCodeBar_Text[3].text=passCode_Numbee[GameConstants.LevelNo-1,3,0].ToString();
		}
		/// <summary>
		/// Ladder ends are met by collision, not trigger, so they use the collision callbacks with
		/// the same show and hide pattern.
		/// </summary>
		void OnCollisionStay(Collision other)
		{
			if (other.gameObject.tag == "EnterLadderBottom")
			{
				action_Button.SetActive(true);
			}
			else if (other.gameObject.tag == "EnterLadderTop")
			{
				action_Button.SetActive(true);
			}
	}
		void OnCollisionExit(Collision other)
		{
			if (other.gameObject.tag == "EnterLadderBottom")
			{
				action_Button.SetActive(false);
			}
			else if (other.gameObject.tag == "EnterLadderTop")
			{
				action_Button.SetActive(false);
			}
		}
		/// <summary>
		/// Enters the lock-picking view: the lock object, its camera and canvas go on, and the TPS
		/// camera, HUD and weapon/hint buttons go off. OpenTheDoor ends it on success and
		/// LockBackButton on cancel.
		/// </summary>
		public void UnlockTheDoor(){
			button.Play();
			lockMainObject.SetActive(true);
			lockCamera.SetActive(true);
			lockMainCanvas.SetActive(true);
			tps_UI.SetActive(false);
			tpsCamera.SetActive(false);
			weaponSelectionScript.weaponSelection_Button.SetActive(false);
			buttonHint_Script.hintButton.SetActive(false);
		}
		/// <summary>
		/// doorObject must be the "doorcrack" trigger stored by OnTriggerStay. The handler switches
		/// off its BoxCollider and hides its first child. lockMainObject stays active until
		/// AfterDoorOpen finishes.
		/// </summary>
		public void OpenTheDoor(){
			
			lockCamera.SetActive(false);
			lockMainCanvas.SetActive(false);
			tps_UI.SetActive(true);
			tpsCamera.SetActive(true);
			door_Button.SetActive(false);
			doorObject.transform.GetComponent<BoxCollider>().enabled=false;
			doorObject.transform.GetChild(0).gameObject.SetActive(false);
			weaponSelectionScript.weaponSelection_Button.SetActive(true);
			buttonHint_Script.hintButton.SetActive(true);
			// Per-level progress: level 2 and 5 move to waypoint 1 and swap parts 0→1, and level
			// 10 moves to waypoint 2 and swaps parts 1→2, after its bomb.
			if(GameConstants.LevelNo==2){
				playerTargetDestination=ArrowTargetLevel_2[1].gameObject;
				level2Parts[0].SetActive(false);
				level2Parts[1].SetActive(true);
				
			}
			if(GameConstants.LevelNo==5){
				playerTargetDestination=ArrowTargetLevel_5[1].gameObject;
				level5Parts[0].SetActive(false);
				level5Parts[1].SetActive(true);
				
			}
			if(GameConstants.LevelNo==7){
				playerTargetDestination=ArrowTargetLevel_7[1].gameObject;
			}
			if(GameConstants.LevelNo==8){
				playerTargetDestination=ArrowTargetLevel_8[1].gameObject;
			}
			if(GameConstants.LevelNo==9){
				playerTargetDestination=ArrowTargetLevel_9[1].gameObject;
			}
			if(GameConstants.LevelNo==10){
				playerTargetDestination=ArrowTargetLevel_10[2].gameObject;
				level10Parts[1].SetActive(false);
				level10Parts[2].SetActive(true);
			}
			// Runs after the waypoint update, then starts the lock reset coroutine.
			currentDoorScript.OpenTheCurrentDoor();
			StartCoroutine(AfterDoorOpen());
		}

		/// <summary>
		/// Cancels lock picking and resets the pins so the next attempt starts fresh.
		/// </summary>
		public void LockBackButton(){
			button.Play();
			lockCamera.SetActive(false);
			lockMainCanvas.SetActive(false);
			tps_UI.SetActive(true);
			tpsCamera.SetActive(true);
			lockPinScript.RestPinsPosition();
			weaponSelectionScript.weaponSelection_Button.SetActive(true);
			buttonHint_Script.hintButton.SetActive(true);
		}

		/// <summary>
		/// Waits 2 s for the door to open, then resets the lock minigame: pins, bolt animator and
		/// position, pin hitter and "Newbie" difficulty. It hides lockMainObject 0.3 s later, so
		/// the next door starts from a clean state.
		/// </summary>
		IEnumerator AfterDoorOpen(){
			  yield return new WaitForSeconds(2f);
				lockPinScript.RestPinsPosition();
				lockPinScript.boltAnim.enabled=false;
				lockPinScript.boltAnim.gameObject.transform.localPosition=new Vector3(0,0,0);
				pinHitScript.gameObject.SetActive(true);
				pinHitScript.isUseable=true;
				pinHitScript.anim.enabled=true;
				difficultyManagerScript.SetDifficulty("Newbie");
				yield return new WaitForSeconds(0.3f);
				lockMainObject.SetActive(false);
		}

		// - - - - - - - Hacking the Door

				public void HackingScurityDoor(){
					button.Play();
					securityDoorHacking_UI.SetActive(true);
					tps_UI.SetActive(false);
					weaponSelectionScript.weaponSelection_Button.SetActive(false);
					buttonHint_Script.hintButton.SetActive(false);
					securityDoor_Script.SecurityDoor_Hacking();
				}

				/// <summary>
				/// doorObject here is the first child of the "doorhacking" trigger, so its parent
				/// is the trigger. The handler switches off the trigger's BoxCollider and hides the
				/// trigger's second child.
				/// </summary>
				public void DoorIsHacked(){
			
					tps_UI.SetActive(true);
					weaponSelectionScript.weaponSelection_Button.SetActive(true);
					buttonHint_Script.hintButton.SetActive(true);
					securityDoorHacking_UI.SetActive(false);
					hackDoorButton.SetActive(false);
					doorObject.transform.parent.GetComponent<BoxCollider>().enabled=false;
					doorObject.transform.parent.GetChild(1).gameObject.SetActive(false);
					weaponSelectionScript.weaponSelection_Button.SetActive(true);
					buttonHint_Script.hintButton.SetActive(true);
					// to open the door with animation
					iTween.RotateTo(doorObject,iTween.Hash("y",doorObject.transform.eulerAngles.y-70,"time",5));
				}
		// - - - - - - -
		// - - - SecurityHacking
				public void SecurityHacking_Button_OnClick(){
						button.Play();
					securityHacking_Button.SetActive(false);
					securityHacking_UI.SetActive(true);
					tps_UI.SetActive(false);
					weaponSelectionScript.weaponSelection_Button.SetActive(false);
					buttonHint_Script.hintButton.SetActive(false);
					securityHacking_Script.StartSecuritHacking();
				}

				/// <summary>
				/// Setting isLevelComplete and isGameOver freezes the arrow and makes OnTriggerStay
				/// clear visiable. The "datatransfering", "cameradisable" and "filesteal"
				/// completions end the level the same way.
				/// </summary>
				public void SecurityIsHacked_Completly(){
					GameConstants.isLevelComplete=true;
					GameConstants.isGameOver=true;
					securityHacking_UI.SetActive(false);
					tps_UI.SetActive(true);
					doorObject.SetActive(false);
					securityHacking_Button.SetActive(false);
					StartCoroutine(gameOverScript.Calling_MissionSuccessful());
				}
		//
		// - - - DataTransfering
				public void DataTransfer_Button_OnClick(){
						button.Play();
					dataTransfer_Button.SetActive(false);
					dataTransfer_UI.SetActive(true);
					tps_UI.SetActive(false);
					weaponSelectionScript.weaponSelection_Button.SetActive(false);
					buttonHint_Script.hintButton.SetActive(false);
					dataTransfer_Script.StartDataTransfering();
				}

				public void DataTransfered_Completly(){
					GameConstants.isLevelComplete=true;
					GameConstants.isGameOver=true;
					dataTransfer_UI.SetActive(false);
					tps_UI.SetActive(true);
					doorObject.SetActive(false);
					dataTransfer_Button.SetActive(false);
					StartCoroutine(gameOverScript.Calling_MissionSuccessful());
				}
		// - - - - - - -- - 
		//  - - Camera Disabling
			public void CameraDisabling_Button_OnClick(){
						button.Play();
				cameraDisable_Button.SetActive(false);
				cameraDisable_UI.SetActive(true);
				tps_UI.SetActive(false);
				weaponSelectionScript.weaponSelection_Button.SetActive(false);
				buttonHint_Script.hintButton.SetActive(false);
				cameraDisableScript.StartCameraDisabling();
			}

			public void CameraDisabled_Completly(){
				GameConstants.isLevelComplete=true;
				GameConstants.isGameOver=true;
				cameraDisable_UI.SetActive(false);
				tps_UI.SetActive(true);
				doorObject.SetActive(false);
				cameraDisable_Button.SetActive(false);
				StartCoroutine(gameOverScript.Calling_MissionSuccessful());
			}

			// - - - - - - - FileStealing
				public void FileStealing_Button_OnClick(){
						button.Play();
					fileSteal_Button.SetActive(false);
					fileStealing_UI.SetActive(true);
					tps_UI.SetActive(false);
					weaponSelectionScript.weaponSelection_Button.SetActive(false);
					buttonHint_Script.hintButton.SetActive(false);
					stealingFiles_Script.StartFilesStealing();
				}

				public void fileStolen_Completly(){
					GameConstants.isLevelComplete=true;
					GameConstants.isGameOver=true;
					fileStealing_UI.SetActive(false);
					tps_UI.SetActive(true);
					doorObject.SetActive(false);
					fileSteal_Button.SetActive(false);
					StartCoroutine(gameOverScript.Calling_MissionSuccessful());
				}

			//- - - - - - - - - PassCode Door-----
				public void PassCodeDoor_Button_OnClick(){
						button.Play();	
					passCode_Button.SetActive(false);
					securityPassCode_UI.SetActive(true);
					tps_UI.SetActive(false);	
					weaponSelectionScript.weaponSelection_Button.SetActive(false);
					buttonHint_Script.hintButton.SetActive(false);	
				}

				/// <summary>
				/// doorObject and currentDoorScript come from the "cardcode" stay. Hiding
				/// passCodeBar removes the digits shown when the card was collected.
				/// </summary>
				public void PassCode_is_Accepted(){
					securityPassCode_UI.SetActive(false);
					passCode_Button.SetActive(false);
					tps_UI.SetActive(true);
					door_Button.SetActive(false);
					doorObject.transform.GetComponent<BoxCollider>().enabled=false;
					doorObject.transform.GetChild(0).gameObject.SetActive(false);
					weaponSelectionScript.weaponSelection_Button.SetActive(true);
					buttonHint_Script.hintButton.SetActive(true);
					passCodeBar.SetActive(false);
					// Levels 1, 3 and 9 only move the waypoint. Level 6 also swaps its parts 1→2.
					if(GameConstants.LevelNo==1){
						playerTargetDestination=ArrowTargetLevel_1[2].gameObject;
					}
					if(GameConstants.LevelNo==3){
						playerTargetDestination=ArrowTargetLevel_3[2].gameObject;
					}
					if(GameConstants.LevelNo==6){
						playerTargetDestination=ArrowTargetLevel_6[2].gameObject;
						level6Parts[1].SetActive(false);
						level6Parts[2].SetActive(true);
					}
					if(GameConstants.LevelNo==9){
						playerTargetDestination=ArrowTargetLevel_9[3].gameObject;
					}
					currentDoorScript.OpenTheCurrentDoor();
				}

				/// <summary>
				/// Closes the panel and lets passCodeDoor_Script handle its own back step.
				/// passCode_Button comes back through OnTriggerStay.
				/// </summary>
				public void PassCode_Back_Button_OnClick(){
						button.Play();	
					tps_UI.SetActive(true);
					securityPassCode_UI.SetActive(false);
					weaponSelectionScript.weaponSelection_Button.SetActive(true);
					buttonHint_Script.hintButton.SetActive(true);
					passCodeDoor_Script.BackButton_OnClick();
				}
		// - - - - - - - - - BombDiffusion-----
		public void BombDiffusion_Button_OnClick(){
				button.Play();
			bombDeffused_Button.SetActive(false);
			bombDeffused_UI.SetActive(true);
			tps_UI.SetActive(false);
			weaponSelectionScript.weaponSelection_Button.SetActive(false);
			buttonHint_Script.hintButton.SetActive(false);
			bombDiffusion_Script.StartBombDeffusing();
		}
		/// <summary>
		/// Level 5 advances through bombDeffusedNumber for each bomb. Level 10 moves from waypoint
		/// 0 to 1 and parts 0→1, before its door moves it on to 2.
		/// </summary>
		public void Bomb_is_Deffused(){
			bombDeffused_UI.SetActive(false);
			bombDeffused_Button.SetActive(false);
			tps_UI.SetActive(true);
			weaponSelectionScript.weaponSelection_Button.SetActive(true);
			buttonHint_Script.hintButton.SetActive(true);
			bombDisposal.greenSprite.SetActive(true);
			if(GameConstants.LevelNo==5){
				playerTargetDestination=ArrowTargetLevel_5[bombDeffusedNumber].gameObject;
				level5Parts[bombDeffusedNumber-1].SetActive(false);
				level5Parts[bombDeffusedNumber].SetActive(true);
				bombDeffusedNumber++;
			}
			if(GameConstants.LevelNo==10){
				playerTargetDestination=ArrowTargetLevel_10[1].gameObject;
				level10Parts[0].SetActive(false);
				level10Parts[1].SetActive(true);
			}
		}	
}
