using UnityEngine;
/// <summary>
/// This Class is for Firing Enemies
/// </summary>
public class EnemyFiring : MonoBehaviour {
    public float StartBeginTime = 2;         // initial firing time
    public float StartTimeDelay = 10;     // Time inverval for collective shooting (eg:firing 10 shoot in 10 sec)
    public float FireTimeDelay = 1;     // each firing time delay
    public int totalBulletToFire = 10;   // For collective shooting
    // These prefab_timer and prefab_fireEffects
    //That we are instancing while the game is running
    GameObject prefab_timer;
   
    public Timer enemyFireTime;     // main timer for calculating time between firing (eg:
                                    //It is called while the game is running.)
    public Timer FiringTime;      // timer for calculating the amount of shoot and
                                    // it is called from the enemyFireTime
    public int toggleCount;       // for collective shooting
    public GameObject prefab_fireEffect; // the particular child component attached to the enemy body
                                        //effectColor SRC:(Gunfire_full_sources.rar)
    public GameObject fireAudio; // the particular AudioSource attached to the enemy body.

    private Enemy enemyScript; // the main enemy script for detecting the enemy state.
    private int selectedBullet; // the amount of bullets needs to thrown when player found near the
                                  // when player is detected the enemy 
    
	

	void Start () {
        // The fire effect is hidden until the first burst starts.
        prefab_fireEffect.SetActive(false);
        // create timer
        prefab_timer = GameObject.FindGameObjectWithTag("fireTimer");

        // getComponent
        enemyScript = transform.GetComponent<Enemy>();

        // The first burst waits StartBeginTime, later ones StartTimeDelay.
        enemyFireTime = CreateTimer(StartBeginTime);
        FiringTime = CreateTimer(FireTimeDelay);
        
    }
	
	void Update () {
        // Both timers stop every frame once the enemy is dead, so firing cannot restart.
        if(enemyScript.isDead) // if enemy is dead then check for other component on onetime also
        {
            enemyFireTime.Stop();
            FiringTime.Stop();
            prefab_fireEffect.SetActive(false);
            return;
        }
		// The long timer stops as the short per-shot timer starts, so only one runs at a time.
		if(enemyFireTime.Toggle()) // for calculating times/ Timer for per StartTimeDelay
        {
            enemyFireTime.Stop(); // stop this timer and start fireTimeDelay
            prefab_fireEffect.SetActive(true);
            FiringTime.StartTimer();
            //If Timer Time's up - toggle boolean will be true - then fire a shoot
            
        }
        if (FiringTime.Toggle()) // for calculating the amount of firing
            {
                prefab_fireEffect.transform.LookAt(enemyScript.player);
                prefab_fireEffect.GetComponent<ParticleSystem>().Play(); // start the particle system attached
                                                                         // to prefabfiringEffect.
                fireAudio.transform.GetComponent<AudioSource>().Play();  // Play the audio attached to the fireAudioObject.
               
                // A burst fires totalBulletToFire plus one shots, since the count checks before
                // the final increment.
                if (toggleCount >= totalBulletToFire) // if shooting time exceeded equla to plaxToBulletThrown then 
                {                                     // stop firing since forall time.
                    FiringTime.Stop();
                    // Random.Range on ints excludes the upper bound, giving 3 to 6; values 4 to 6
                    // deal damage, three chances in four.
                    selectedBullet = Random.Range(3, 7); // for selection of bullet fired in some time
                    if(selectedBullet>3) // if fire greater than 3 bullets by chance decrement player health.
                    { // This is for fire context and as we have to set damage here seting here to plsy audio
                        GameObject.Find("GamePlayScript").GetComponent<GamePlayScript>().SetDamage();
                    }
                    enemyFireTime.StartTimer();
                    // After the first burst the gap changes to StartTimeDelay.
                    enemyFireTime.SetTimeDuration(StartTimeDelay);
                    toggleCount = 0;
                }
                else // increment toggle count//this is for a time 
                {
                   
                    toggleCount++;
                }

            }
           

        }
    /// <summary>
    /// This Function is used for creating timer with given time
    /// </summary>
    Timer CreateTimer(float delay_)
    {
        // Requires an object tagged fireTimer in the scene to clone.
        GameObject cand = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        Timer timer_ = (Timer)cand.GetComponent("Timer");
        timer_.SetTimeDuration(delay_);
        return timer_;
    }
 }
