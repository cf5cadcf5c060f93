using UnityEngine;
/// <summary>
/// On each bomb: the green sprite shows once the bomb is defused.
/// </summary>
public class BoomDisposal : MonoBehaviour
{
    public GameObject greenSprite;
}
