using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This is the main class of fps_camera.
/// Basically there are 2 cameras attached to view the character:
/// fps_camera, tps_camera
/// also fps_UI, tps_UI,
/// fpsPlayer, tpsPlayer.
///
/// 1.So we have to manage off and on the components for certain time occassion
///and also handle these plans.
///2.to manage the gamePlay of level.
///3.to manage the gameOver of level.
///</summary>
public class FPS : MonoBehaviour
{
    public FPSPlayer fpsPlayer; // this is main script of fpsPlayer.
    public GamePlayScript gamePlayScript; // this is gameplayScript for damage, arrestingPlayer.
    public GameOverScript gameOverScript; // for gameOver and Mission Complete
    public Text currentBulletsLeft; // this is for showing bullet left on particular weapon.(eg:mp5=30 basically out of 90)
    public Camera fpsCamera; // this is main camera > this is parent of all player components for level 
    public Camera tpsCamera; // this is for switching the from tps to fps on one click.
    public Image crossheir;  // this image is for crosshering.
    public Sprite whiteCrossheir; // This is playeable color for crosshering (used to play in game on enemy not visible)
    public Sprite redCrossheir;   // This is redColor for crosshering(on enmy is closer).
    public GameObject fps_UI;   // This is the main UI of fpsPlayer: playerHealth, playerWeapons, bulletleft.
    public GameObject tps_UI;   // This is the main UI of tpsPLayer.
    public AudioSource playerAudioSource_Component; // AudioSource Compoent Used for playerDeath sound attached to main PlayerAudioSource.
    public AudioClip playerDeathSound;              // The player Death sound.
    public float maxHealth; // player's max Health Initial.
    public float currentHealth; // This is player health after enemy shot some damage.
    public Image bloodDemage_Sprite; // The Player has got some damage then this sprite is shwoed to interrupt player.
    public PlayerWeapons playerWeapon; // weapon playerHad (some weapons from that weapon are disabled.)
    public WeaponSelectionScript weaponSelectionScript; // change TPS weapon because the weapoOrder on tps on bones,transform and remove/add components in middle when player swith from tps to fps.
    public ButtonsHintScript buttonHintScript; // change key on tps because the key of reloading fire and aiming is different we use this script.
    public GameObject fps_Player_camera;  // this camera endAxis is used for switching the camera back to called tps_camera from fps_camera.
    public GameObject fps_Player;  // main player of fps with all scripts and components attached to it.
    public GameObject tps_Player;  // similarly tps with its components.
    public string [] weaponNameForTPS = { "m1911", "mp5", "m200" };  // for some level weapons names are different.
    //This is the specification fadeTime for demage context.
    public float fadeTime = 2;  // it takes some time to interrupt the player for being damaged.
    // private variables for fading the scene.
    Color crossfadeColor;
    float fadeValue;
    int currentKills; // Attached to agent.cs the agent all data is open from other scripts.
    int currentCarsDestroy; // The total cars in level
    int currentBoatDestory; // The total boats in level.
    
    private Ray ray; // for normal raycast for check crossHair styles.
    private RaycastHit hit;//this hit is for check the collider ray colliding or not.
    ///<summary>
    ///According to GameConstant we select the firstweapon in game.
    ///we just use state pattern for that so when we select the weapon we call one the related constant in 
    ///on the behalf of that constants we have to select the weapon
    ///from the totalweapons available.
    /// </summary>
    void Awake()
    {
        // An unlisted weapon name leaves firstWeapon as set in the inspector.
        switch (GameConstants.weaponName) {

            case "!Unarmed":
                playerWeapon.firstWeapon = 0;
                break;

            case "M1911":
                playerWeapon.firstWeapon = 1;
                break;

            case "MP5":
                playerWeapon.firstWeapon = 2;
                break;

            case "M200":
                playerWeapon.firstWeapon = 3;
            break;
            
        }
        SetWeaponSpecification(); // Set its weapon Specification
    }
    /// <summary>
    /// This function sets the player's current health to its max health.
    /// </summary>
    void Start()
    {
        currentHealth = maxHealth;
       
    }
    void Update()
    {
        // The ray goes through the crosshair's screen position.
        ray = fpsCamera.ScreenPointToRay(crossheir.transform.position); // change the style of ray cast if
                                                                        // close the enemy or far away .
        
       
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            // Red only when the first thing hit is an enemy hit part; any wall in front keeps it
            // white.
            if (hit.collider.gameObject.GetComponent<EnemyColliderDetection>() != null)
            {
                crossheir.sprite = redCrossheir;
            }
            else
            {
                crossheir.sprite = whiteCrossheir;
            }
        }
        else
        {
            crossheir.sprite = whiteCrossheir;
        }

        // The crosshair hides while zoomed.
        if (fpsPlayer.zoomed)  // make sure if player is moved to \
        {                      // tps
            crossheir.gameObject.SetActive(false);
        }
        else
        {
            crossheir.gameObject.SetActive(true);
        }
    }

    public void SetWeaponSpecification() // set the weapon specification according to that all weapons has
                                        //damage/totalBullet/speed of the bullet from the PlayerPrefs
    {
        // Damage comes from a stored setting keyed by weapon index; an unset key gives zero
        // damage.
        playerWeapon.
            weaponOrder[playerWeapon.firstWeapon].GetComponent<WeaponBehavior>().damage =
            PlayerPrefs.GetInt("damage" + playerWeapon.firstWeapon);
    }
    /// <summary>
    /// calculete the current kill. and if condition is true perform action
    /// corresponding to that level
    /// </summary>
    public void SetKills()
    {
        currentKills++;
        // LevelNo is one-based, so it is shifted to index the tables; level 1 reads entry 0.
        if ((currentKills == LevelConstans.totalKills[GameConstants.LevelNo-1]) && (currentCarsDestroy == LevelConstans.totalCarToDestroy[GameConstants.LevelNo - 1]))
        {

            // Car count is never raised here, so it matches only when the level needs zero cars.
            StartCoroutine(gameOverScript.Calling_MissionSuccessful()); // all the instructions related to this coroutine is attached to thta function
        }

    }
    // This function is called when the enemy is shooting bullet on player.
    public void Damage()
    {
        // make sure it is shooting the ray from enemy for all transform rotation position of shooting partilce system.
        // increment/decrement the value from player for changing player health.
        currentHealth--;
        // say chance say health 3 (bullet damage = 1) = then increment the property by the formulae(currentheath/maxhealth)
        //= 3/3 = now player is in 100% > 0.2 < 1.0 > 0.20% higher to maxHealth
        //then currenthealth=2 than by this fomulae (currentheath/maxhealth) = 2/3 = 0.66%
        // it's now 66% higher to maxHealth.
        float healthInPercent = currentHealth / maxHealth;
        bloodDemage_Sprite.gameObject.SetActive(true);
        // in bloodDemage.cs fade_In started when damageBlodded active make it zero. And enter time for fade.
        // It interrupts the player to get aware that it has been damaged with some little flash.
        fadeValue = 1;
        // A full white fade over 0.1 seconds flashes the blood image.
        crossfadeColor = new Color(1, 1, 1, fadeValue);
                bloodDemage_Sprite.CrossFadeColor(crossfadeColor,0.1f ,true, true);
        if (currentHealth <= 0)
        {
            GameOver();
        }
    }
    /// <summary>
    ///  gameOver
    /// </summary>
    void GameOver()
    {
        Debug.Log("Game is Over");
        // Flags are set before the failure screen so other scripts stop reacting.
        GameConstants.isGameOver = true; 
        GameConstants.isPlayerKilled = true; // so we dont reInitialize the waypointrotaion at the time player dead.
        gameOverScript.MissionFailed(0.1f);

    }
    /// <summary>
    /// missionComplete
    /// </summary>
    void MissionComplete()
    {
        gameOverScript.MissionSuccessful();
    }
    /// <summary>
    /// This function is used for switching the fpsPlayer to tpsPlayer.
    /// there are total 3weapons present in fps :
    /// M1911, MP5,M200(sniper)
    /// on the fps the some are changed while 
    /// hierarchies are changed based upon the partcular playing level in TPS.
    /// eg:
    /// on confident famme : MP5 is not used.
    /// on HIGH close 2 low : MP5 and M200 are not used.
    /// https://answers.unity.com/questions/1264039/order-of-transformparent-and-camerascriptparent-im.html
    /// it shows that where we use getComponentInChild for transform.
    /// so in firstPersonPlayer the weapon creation and deletion is managed
    /// by this script behind backdrop and attched to different components (lowPolyMan,playerWeapon, BulletMark, crossheir).
    /// 
    /// ******** now i am explaining why we use playerTransform to the fps.
    /// for eg: on confident fame the player is not moving fps_player its's moving to another scene now
    /// fps_playerScene and playerMovementLimit are different.
    /// for eg: fpsPlayerCam=(-9.45666,13.499,23.52603)
    /// and tpsPlayerCam=(4.11172,16.9588,17.13341).
    /// so the starting point changes from scene to scene.This function is especially used for that purpose in mind.
    /// ********
    /// similarly UI has been changed because if we use same canvas (main) for both. first : we have to do masking on the fpsCamera
    /// because additial things like: playerHealth(pain Image)/currentBullets/crossHear is not to be shown.
    /// second: the buttons are different on the fpsPlayer and tpsPlayer so we have to mask that things
    /// masking means to set do all things in the anchors not in the fpsCamera.
    /// third : the buttonPrefabs are different : for fpas : no hints are needed/for tps : hints are needed
    /// so TPSPrefabs are always main hence the preFins are different.
    /// 
    /// so th initialization part in "fps.cs" is mainly like that one time change things is initializaed in start method
    /// and managed here.
    /// </summary>
     public void SwitchToTPS()
    {
        tps_Player.transform.eulerAngles = new Vector3(fps_Player_camera.transform.eulerAngles.x, fps_Player_camera.transform.eulerAngles.y, fps_Player_camera.transform.eulerAngles.z);
        // Keeps only the camera's yaw so the third-person body stays upright.
        tps_Player.transform.eulerAngles = new Vector3(0, tps_Player.transform.eulerAngles.y, 0);
        fps_Player.SetActive(false);
        tps_Player.SetActive(true);
        fps_UI.SetActive(false);
        tps_UI.SetActive(true);
        // The post-process setting is carried from the first-person camera to the third-person
        // one.
        if (fpsCamera.gameObject.GetComponent<PostprocessStarter>().enabled == true)
        {
            tpsCamera.GetComponent<PostprocessStarter>().enabled = true;
        }
        else
        {
            tpsCamera.GetComponent<PostprocessStarter>().enabled = false;
        }
        weaponSelectionScript.changeFTPS = false;
       buttonHintScript.changeFTPS = false;
        // weaponIndex must stay within the three names or this throws.
        weaponSelectionScript.SelectWeapon(weaponNameForTPS[GameConstants.weaponIndex]);

       
    }
}
