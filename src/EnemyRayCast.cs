using System.Collections;    // This raycast class is used for whether player is visibleOrNot
using System.Collections.Generic; // this is used to make kill or Arrest by police Man.
using UnityEngine;

public class EnemyRayCast : MonoBehaviour {
//The policeMan will rotate to 60 then after 0.5 we will change its rotation to 300 then back to 60.
    private Ray ray;       // Normal raycast ray
    private RaycastHit hit; // ray hit for collider.
    private float value; // use for increment the angle.
    bool yes = true; //on for rotation.
    void Start()
    {
        Rotation();
    }

    void Update()
    {
        
        if (Physics.Raycast(transform.position, transform.forward, out hit, 12f)) // rotating all direction to find player
        {
            if ((hit.collider.tag == "Player") && !GameConstants.isLevelComplete && !GameConstants.isGameOver && !transform.parent.GetComponent<Enemy>().isDead)
            {
               
                if (transform.parent.GetComponent<Enemy>().enemyCategory == Enemy.EnemyCategory.alert)
                {
                    GameConstants.isPlayerVisible = true;
                    transform.parent.GetComponent<Enemy>().goingToArrest = true;
                    GameObject.Find("GameOverScript").GetComponent<GameOverScript>().MissionFailed(0.5f);

                }
                else if (transform.parent.GetComponent<Enemy>().enemyCategory == Enemy.EnemyCategory.shoot)
                {
                    GameConstants.stopFiring = false;
                    GameConstants.goingToShoot = true;
                   
                }
            }
        }
        
    }
   

void Rotation()
    {
        iTween.RotateTo(transform.gameObject, iTween.Hash("y", 60, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "newRotation"));
    }
    void newRotation()
    {
        iTween.RotateTo(transform.gameObject, iTween.Hash("y", 300, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "Rotation"));
    }
}
