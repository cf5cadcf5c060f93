using UnityEngine;
/// <summary>
/// The lock pick: each tap sets the lock's next pin. When the last pin is set the pick stops,
/// the bolt plays and the door opens through TPS.
/// </summary>
public class PinHitScript : MonoBehaviour
{
    public TPS myTps;
    public LockPinScript lockPinScript;
    public Animator anim;       // the pick's animator
    public bool isUseable = true;

    public void PinHit_OnClick()
    {
        if (!isUseable)
        {
            return;
        }
        if (lockPinScript.SetNextPin())
        {
            isUseable = false;
            anim.enabled = false;
            gameObject.SetActive(false);
            lockPinScript.boltAnim.enabled = true;
            // TPS.AfterDoorOpen undoes all of this 2 seconds later.
            myTps.OpenTheDoor();
        }
    }
}
