using UnityEngine;
/// <summary>
/// this class is used for final destination and perform all
/// action when land on final destination
/// so it executes a player is arrived to level completion.
/// </summary>
public class FinalDestination : MonoBehaviour {
    public GameOverScript gameOverScript; // for calling mission complete script its taking from the hierarchy.
    public GameObject destinationStay_Object;   // This object is used for stay on final destination (make
                                                // particular color material.
    public GameObject finalDestinationCamera;  // This camera is used for last bouncing hovering from vertically UP to down.

    /// <summary>
    ///    on trigger enter check for player if collided then make  player false and destinationStay true
    ///    call missionsuccessful.
    ///    and after destinationStay make finalDestinationCamera bounce from x axis. 
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            other.transform.parent.parent.gameObject.SetActive(false);
            GameConstants.isLevelComplete = true;
            gameOverScript.MissionSuccessful();
            destinationStay_Object.SetActive(true);
            iTween.MoveTo(finalDestinationCamera, iTween.Hash("x", finalDestinationCamera.transform.position.x+ 4, "time",5f ,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
        }
    }
}
