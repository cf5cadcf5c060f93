using UnityEngine;
/// <summary>
/// The lock of a lock-picked door: its pins, set one by one by the pick (PinHitScript), and the bolt.
/// </summary>
public class LockPinScript : MonoBehaviour
{
    public Transform[] pins;      // the lock's pins, down at rest
    public Animator boltAnim;     // the bolt's animator, played when the lock opens
    public int pinsToSet = 3;     // pins the pick must set; DifficultyManagerScript changes it
    public float pinLift = 0.5f;  // how far a set pin rises
    int pinsSet;

    /// <summary>
    /// Sets the next pin; true when it was the last one.
    /// </summary>
    public bool SetNextPin()
    {
        Transform pin = pins[pinsSet];
        pin.localPosition = new Vector3(pin.localPosition.x, pinLift, pin.localPosition.z);
        pinsSet++;
        return pinsSet >= pinsToSet;
    }
    public void RestPinsPosition()
    {
        pinsSet = 0;
        foreach (Transform pin in pins)
        {
            pin.localPosition = new Vector3(pin.localPosition.x, 0, pin.localPosition.z);
        }
    }
}
