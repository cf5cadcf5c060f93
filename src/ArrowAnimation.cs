/*
 * Swaps a material's main texture between two arrow textures every half second, using a coroutine
 * that restarts itself after each wait.
 */
using System.Collections;
using UnityEngine;

public class ArrowAnimation : MonoBehaviour
{
    public Texture Arrow1_Texture;
    public Texture Arrow2_Texture;
    public Material Arrow_Material;
    private bool firstTime = true;

    // Start is called before the first frame update
    private void Start()
    {
        StartCoroutine(ArrowAnimate());
    }

    private IEnumerator ArrowAnimate()
    {
        // The flag flips on every pass, so Arrow2 shows first, then Arrow1, and so on.
        if (firstTime)
        {
            Arrow_Material.mainTexture = Arrow2_Texture;
            firstTime = false;
        }
        else
        {
            Arrow_Material.mainTexture = Arrow1_Texture;
            firstTime = true;
        }

        yield return new WaitForSeconds(0.5f);

        // A new coroutine is started rather than looping in place.
        StartCoroutine(ArrowAnimate());
    }
}
