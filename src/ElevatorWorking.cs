using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This script is used for open or close the lift (final Destination).
///  There were 2 final destination: 
///     For the first destination we don't need to open the door like if there is only open parking,                   
///     where no barriers are available before final destination                                                     
///     But there was also 1 level where we have to open and close the lift doors before coming to the final       
///     destination because there are barriers before COMING TO THE FINAL dESTINATION                               
///  For open and close this thing there is no animation so their are :                                              
///  add black_image and fade out and fade in the image.                                                            
///  we just use coroutine for this purpose :                                                                       
///  and use this principle:black_image start with 0 transparency and call coroutine after 0.05 sec ,                
///                      and increase the transparency upto 1.                                                      
///  when we reach 1 we reposition the character at the new position and start fade                                 
///  in the image for this we use the same technique as we use for fade out                                         
/// </summary>          
public class ElevatorWorking : MonoBehaviour {
    public TPS myTps; // This is the main player
    public GameObject newSpawnPoint; // GameObject of New position of player 
    public Image elevatorBlack_Image; // This will be a 2d image of black colour

    bool startWorking; // This boolean is used to start the coroutine animation.
    float value; // This will added at every 0.05 delay so after 1 we fade out the black_image.
    void Start()
    {
        // The black image starts hidden and is shown only while a fade runs.
        elevatorBlack_Image.gameObject.SetActive(false);
    }
    void Update()
    {
        if(startWorking)
        {
            // The flag is cleared in the same frame, so one call starts one fade; calling again
            // mid-fade would start a second chain on the same value.
            elevatorBlack_Image.gameObject.SetActive(true);
            StartCoroutine(Go());
            startWorking = false;
        }
    }
    /// <summary>
    /// maketrue the startWorking boolean.
    /// </summary>
    public void StartElevatorWorking()
    {
        startWorking = true;
    }
    /// <summary>
    /// After fade the image at the time we change the position and rotation of player.
    /// </summary>
    public IEnumerator NewPosition()
    {
        // Holds full black for one second so the teleport is not seen.
        yield return new WaitForSeconds(1);
        // Position and rotation are copied from the spawn point, so the player faces the way that
        // point faces.
        myTps.transform.position = newSpawnPoint.transform.position;
        myTps.transform.eulerAngles = newSpawnPoint.transform.eulerAngles;
        StartCoroutine(Down());
    }
   /// <summary>
   /// fade Out the image.
   /// </summary>
    IEnumerator Go()
    {
        
        yield return new WaitForSeconds(0.05f);
        // Ten steps of 0.1 every 0.05 seconds take about half a second to reach full black.
        value += 0.1f;
        elevatorBlack_Image.color = new Color(0,0,0,value);
        // Float steps of 0.1 may land a little under or over 1, so the check uses less-than rather
        // than equality.
        if (value < 1)
        {
            // Each step starts a new coroutine instead of looping, so the chain ends only when the
            // test fails.
            StartCoroutine(Go());
        }
        else
        {
            StartCoroutine(NewPosition());
        }
    }
    /// <summary>
    /// between 0 to 1 transparency to fade In the image.
    /// </summary>
    IEnumerator Down()
    {
        yield return new WaitForSeconds(0.05f);
        // Counts back down by the same step, so the fade in also takes about half a second.
        value -= 0.1f;
        elevatorBlack_Image.color = new Color(0, 0, 0, value);
        // Value may end slightly below zero; the image is hidden at that point, and the next fade
        // out starts from there.
        if (value > 0)
        {
            StartCoroutine(Down());
        }
        else
        {
            elevatorBlack_Image.gameObject.SetActive(false);
        }
    }

}
