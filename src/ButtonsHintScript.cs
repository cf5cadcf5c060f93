using UnityEngine;
/// <summary>
/// The hint button of the level's controls.
/// </summary>
public class ButtonsHintScript : MonoBehaviour
{
    public GameObject hintButton;
    public bool changeFTPS;   // true while the first-person view is on
}
