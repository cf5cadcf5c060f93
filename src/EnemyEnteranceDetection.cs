using UnityEngine;
/// <summary>
///  This these script is about detection enter the enemy when trigger 
///  the collider attached to car door to exit the enemy.
/// </summary>
public class EnemyEnteranceDetection : MonoBehaviour {
    public GameObject parentCar; // assign the enemy car for opening 

    /// <summary>
    /// when enemy trigger the gameobject attach with this script 
    /// then relase the enemy and remove the components there were attached to that
    /// to make actice the car.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.GetComponent<EnemyColliderDetection>() !=null)
        {
            // The whole enemy object is deactivated once it reaches the car door.
            other.gameObject.GetComponent<EnemyColliderDetection>().enemyScript.gameObject.SetActive(false);
            // The car collider and movement come back only after an enemy gets in.
            parentCar.GetComponent<BoxCollider>().enabled = true;
            parentCar.GetComponent<hoMove>().Resume();
        }
    }
}
