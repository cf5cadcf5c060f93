// Stand-in for the renderer's post-processing starter: a plain component that is switched on and off.
using UnityEngine;

public class PostprocessStarter : MonoBehaviour { }
