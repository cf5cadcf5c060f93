using UnityEngine;
/// <summary>
///  This class is for open the door on the final destination of the level,
///  on final destination there are 2 door we have to open,
///  for this we use iTween and add rotation animation to doors.
/// </summary>
public class DoorCracking : MonoBehaviour {
    public GameObject currentDoor; // current door that we have to open.
    public DoorType doorType; // present Two DoorType (y-axis or x-axis)

    /// <summary>
    /// This function is just used for open door on final destination level
    /// It is called using SendMessage Method from other project.
    /// </summary>
    public void OpenTheCurrentDoor()  // use iTween for animate the door ({ 
    {                                 //         for eg : rotating the door on given positon })
        if (doorType == DoorType.y)
        {
            // Type y turns the door 90 degrees the negative way over five seconds, starting from
            // its current angle.
            iTween.RotateTo(currentDoor, iTween.Hash("y", currentDoor.transform.eulerAngles.y - 90, "time", 5)); // add Y axis rotation
        }
        if (doorType == DoorType.x)
        {
            // Despite the name, type x also turns around the y axis, 80 degrees the positive way,
            // so the two doors swing apart.
            iTween.RotateTo(currentDoor, iTween.Hash("y", currentDoor.transform.eulerAngles.y + 80, "time", 5)); // add Y axis rotation in the other direction
        }
    }
    public enum DoorType  // enum that we are using for decting current Door_open_direction
    {
        y,
        x,
    }
}
