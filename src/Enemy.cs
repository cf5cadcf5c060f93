using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class is all about enemy .
/// </summary>
public class Enemy : MonoBehaviour
{
    public Animator enemyAnimator_Component; //Animator component
    private Ray ray;                        //  ray for raycast purpose 
    private RaycastHit hit;                 // hit fro raycast purpose
    public GameObject enemyTargetPoint;     // enemy target (layser) Point (that is used for creepover enemy.)

    AudioSource policeAudioSource_Component; // AudioprSource Component

    hoMove myHomove; // obstacle avoidence script
    public Transform player;
    public float maxHealth;  // max health of enemy
    public float currentHealth; // current health of enemy

    public Enemy.EnemyType enemyType; // non-stopping enemy : where enemy are two types
                                                                            //     WALKING or RUNNING ,
                                                                            // and they are always  walking/running :
                                                                            // and stop only when they are dead.
    public Enemy.EnemyCategory enemyCategory; // for some Enemy (without civilian) there was need to arrest player or
                                          //          they can just attack player (so that category based)
    public int currentBulletImpact;   // how much impact does bullet have on enemy
    public bool isFiringStart;             // boolean to check for firing is started or not
    public bool isDead;                     // boolean to check is enemy is dead or not
    
    public AudioClip death_Sound;           // death sound of enemy
    public GameObject muzzelPoint;          // the muzzalPoint for instancing the bullets
    public GameObject bodyCollider;         // body collider of enemy
    public GameObject headCollider;         // head collider of enemy

    bool firing;                           // for firing initialize.(not really need something same as isFiringStart.)
    // Passcode for Nagasaki model, that is getting called when enemy dies (each level has it's own passcode).
    public GameObject passcode;             
    string [] animationName= {"simpleIdle","idle"}; // for animations (some enemy dont have this animation)
    public GameObject playerDetectionCollider; // I was not able to remove this collider at the that time of solution :
                                                            // so it is used instead of that,
                                                            // Actually some enemy are not able to arrest player
                                                            // so after some time it's better to remove its collider.

    public bool goingToArrest; // for check if enemy going to arrest player or not .
    /// <summary>
    /// Missing components are only logged, so later calls on them throw instead.
    /// </summary>
    void Start()
    {
        // checking is whether player has AudioSource attached or not else debuging
        if ((policeAudioSource_Component = GetComponent<AudioSource>()) == null)

        {
            Debug.Log("there is no AudioSource Component attached to: " + gameObject.name);

        }
        // checking is whether player has homove attached or not else debuging
        if ((myHomove = GetComponent<hoMove>()) == null)
        {
  
            Debug.Log("there is no homove Component attached to: " + gameObject.name);

        }

        // Health is reset from the inspector maximum at start, so changing maxHealth later does
        // not refill it.
        currentHealth = maxHealth;

        //setting up current state of the enemy
        if(enemyType==EnemyType.walking)
        {
            enemyAnimator_Component.SetBool("walk", true);
        }
        if ( enemyType == EnemyType.idle)
        {
            enemyAnimator_Component.SetBool("idle", true);
        }
        if (enemyType == EnemyType.running)
        {
            enemyAnimator_Component.SetBool("run", true);
        }
        if (enemyType == EnemyType.firing)
        {
            enemyAnimator_Component.SetBool("idle", true);
        }
    }
    //  rotating enemy towards player and also checking whether 
    //  it is alerted or not (isCivilianKilled,GoingToArrested,GoingToShoot,StopFiring)

    void Update()
    {
        // Only a live enemy that is firing keeps turning to face the player.
        if (isFiringStart && !isDead)      // if firing start then lookAt player
        {
            transform.LookAt(player);
        }
        if (enemyTargetPoint != null)     // if target point is not null then at first rotate enmy 
        {                                 // then target point
            enemyTargetPoint.transform.LookAt(player);
        }
        // The single ampersand still evaluates both sides; both must be true to react.
        if (GameConstants.isCivilianKilled ==true  & !isDead)  //if  civilian killed : notAble to kill agent then enemy lookAt player.
        {
            NowLookAtPlayer();
        }
        if (goingToArrest)                                   // if going to Arrest = true : so enmy
        {                                                   // look at player
            NowLookAtPlayer();

            // The arrest flag is consumed in one frame, so each sighting triggers one look.
            goingToArrest = false;
        }
        // These flags are shared statics, so every live enemy in the level starts or stops firing
        // together.
        if ((GameConstants.goingToShoot) && !isDead)        // if alerted and going to shoot : then start Firing
        {

            NowFiring();
        }
        if ((GameConstants.stopFiring) && !isDead)     // if player is visible and then go found then enemy can shoot
                                                       // but leave shooting posture.
        {

            StopFiring();


        }
    }
    /// <summary>
    /// when player detect start firing 
    /// </summary>
    public void NowFiring()
    {

        enemyAnimator_Component.SetBool("fire", true);
        isFiringStart = true;
        // Assumes an EnemyFiring component on the same object; without it this throws.
        GetComponent<EnemyFiring>().enemyFireTime.StartTimer();

    }

    public void StopFiring()
    {
        GetComponent<EnemyFiring>().enemyFireTime.Stop();
        GetComponent<EnemyFiring>().FiringTime.Stop();
        isFiringStart = false;
        enemyAnimator_Component.SetBool("idle", true);
        enemyAnimator_Component.SetBool("fire", false);
        // Clears the shared flag, so one enemy stopping makes all enemies stop.
        GameConstants.goingToShoot = false;

    }
    public void NowLookAtPlayer()
    {
        Debug.Log("enemy is going to look at player");
        // Marks the enemy dead to stop movement and firing logic, though it has not died.
        isDead = true;
        // Movement is stopped and the mover disabled so it cannot resume along its path.
        transform.GetComponent<hoMove>().Stop();
        transform.GetComponent<hoMove>().enabled = false;
        transform.LookAt(player);
        enemyAnimator_Component.SetBool("walk", false);
        enemyAnimator_Component.SetBool("run", false);
        enemyAnimator_Component.SetBool("fire", false);
        enemyAnimator_Component.SetBool("check", false);
        enemyAnimator_Component.SetBool("lookingAround", false);
        enemyAnimator_Component.SetBool("simpleIdle", false);

        // Clears every movement and idle-variant flag first so only idle and aim stay on.
        enemyAnimator_Component.SetBool("idle", true);
        enemyAnimator_Component.SetBool("aim", true);

    }
    // This function is called when enemy is dead (isShot.cs)
    public void Death()
    {
        // Detection and hit components are removed first so the body cannot be shot or spot the
        // player again.
        playerDetectionCollider.SetActive(false); // destroy their detection collider.
        Destroy(bodyCollider.GetComponent<EnemyColliderDetection>()); // removing components  like enemyColliderDetection from the
        // Destroys the whole head object, not just its component, unlike the body.
        Destroy((headCollider.GetComponent<EnemyColliderDetection>()).gameObject); // body part(also from head part).
        isDead = true;

        // remove the components of navmesh agent or obstacle aviodence script.

        transform.GetComponent<hoMove>().Stop();
        transform.GetComponent<hoMove>().enabled = false;
        enemyAnimator_Component.SetBool("walk", false);
        enemyAnimator_Component.SetBool("run", false);
        enemyAnimator_Component.SetBool("fire", false);
        enemyAnimator_Component.SetBool("check", false);
        enemyAnimator_Component.SetBool("lookingAround", false);
        enemyAnimator_Component.SetBool("simpleIdle", false);

        enemyAnimator_Component.SetBool("idle", true);
        enemyAnimator_Component.SetBool("dead", true);
        if (enemyTargetPoint!=null)
        {
            enemyTargetPoint.SetActive(false);
        }
        // play the death sound
        policeAudioSource_Component.clip = death_Sound;
        // Linear rolloff lets the death sound fall off linearly with distance.
        policeAudioSource_Component.rolloffMode = AudioRolloffMode.Linear;
        policeAudioSource_Component.Play();
        // Physics is released after one second so the body can fall once the death animation
        // starts.
        StartCoroutine(DisableKinematic(1));
        Debug.Log("Enemy is Dead: ");
        // On level 4 killing a shoot-category enemy ends the mission after 1.5 seconds.
        if ((enemyCategory == EnemyCategory.shoot) && GameConstants.LevelNo == 4) //if enemy can shoot
         {                                                                         // and it is the last level
             StartCoroutine(CallMissionComplete());                               // destroy shoot enemy then level completed.
         }
        // Every death counts as a kill on the player, whatever the enemy type.
        player.GetComponent<TPS>().killCount++; 
        player.GetComponent<TPS>().CheckTotalKills();

        // The corpse stays fifteen seconds before removal.
        Destroy(gameObject, 15);

    }
    /// <summary>
    /// we just use this function if last enemy can shoot then destroy it and level completed.
    /// </summary>
    IEnumerator CallMissionComplete() // open the mission complete script in GameOverScript.
    {
        yield return new WaitForSeconds(1.5f);
        // Looks up the object by name, so it must exist in the scene with that exact name.
        GameObject.Find("GameOverScript").GetComponent<GameOverScript>().MissionSuccessful();
    }
    /// <summary>
    /// remove the gravity from the enemy for some seconds
    /// </summary>
    IEnumerator DisableKinematic(float time)
    {
        yield return new WaitForSeconds(time);
        // Turning off kinematic hands the body to physics so it falls.
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        if(passcode!=null)
        {
            passcode.SetActive(true);
        }
    }
    //DoDemage - Called when the enemy is hit so it lost some of health based on ammount of demage the weapon deals
    //***@param demageAmount - amount of damage to be taken by the zombie
    public void DoDemage(float demageAmount)
    {

        //First reduce the enemy's health
        currentHealth -= demageAmount;
        //Then work out the healt value between 0 and 1.  This is used for the healthbar
        float calc_Health = currentHealth / maxHealth;

    }

    //Set_Health - Sets the current zombie health to the amoung passed in.
    //***@param newHealth - Amount to set zombie's health to
    public void Set_Health(float newHealth)
    {
        //Set the maximum and currect zombie health
        maxHealth = newHealth;
        currentHealth = newHealth;

    }

    //Get_Health - returns the current zombie health
    //***@return float - the current health
    public float Get_Health()
    {

        // Can be zero or negative after damage; nothing here clamps it.
        return currentHealth;
    }
    /// <summary>
    /// This function is used for enemy Sleep perform the animations of 
    /// sleeping list[-simpleIdle,lookingAround,idle] then randomly it is selected.
    /// </summary>
    public void StayForSomeTime()   // This function is called from hoMove.cs script
    {
        StartCoroutine(EnemyStayDelay());
    }
    IEnumerator EnemyStayDelay()
    {
       // Picks one of the idle variants at random and uses it for both start and end.
       int i= Random.Range(0, animationName.Length);

        // A dead enemy keeps its death pose, so the pause is skipped.
        if (!isDead)
        {
            myHomove.Pause();
            enemyAnimator_Component.SetBool("walk", false);
            enemyAnimator_Component.SetBool(animationName[i], true);

        }
        // The enemy stays still for five seconds before walking on.
        yield return new WaitForSeconds(5);
        if (!isDead)
        {
            enemyAnimator_Component.SetBool(animationName[i], false);
            enemyAnimator_Component.SetBool("walk", true);
            myHomove.Resume();
        }

    }
    public enum EnemyCategory  // this enum type is just used for choose between Alert or Kill
    {                          // for firing enemy we have to use fire category 
        alert,
        shoot,
    }
    public enum EnemyType   // this is used for enemey movement type
                            // walking, Idle,Running enemy
    {
        walking,
        idle,
        running,
        firing,
    }
}
