/*
 * Checks a four-digit door code on a keypad. Start picks the code for the current level. Each
 * press stores and shows one digit, and the fourth press compares the entry with that code. A
 * match plays the door sound and, 1.5 seconds later, tells the TPS object the code was accepted; a
 * miss shows the wrong dialog. OK and Back clear the entry.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using HutongGames.PlayMaker;
public class PassCodeSecurityDoor : MonoBehaviour {



    public TPS myTps;
    public Text[] pressedNumber_Text;
	public GameObject wrongDialog;
	
    string passcodeString;

	public AudioSource buttonClick,DoorOpenSound;

	public int[] passCodeNUmber = new int [10]{3940,1603,2389,9826,3951,2501,2973,1850,2378,3210};
    public string[] currentNumber = new string [4];
    int i;

    void Start () 
    {
        // Level 2 uses index 1, so the entry must equal "1603".
        passcodeString = passCodeNUmber[GameConstants.LevelNo-1].ToString();
		wrongDialog.SetActive (false);
    }

	
	public void NumberPressed_Button_OnClick(int number)
    {
        buttonClick.Play();
        // The field i is the next slot, 0 to 3; it returns to 0 after the fourth digit or on OK or
        // Back.
        currentNumber[i] = number.ToString();
        pressedNumber_Text[i].text = number.ToString();
        i++;


        if(i == 4)
        {
            // Presses 1, 6, 0, 3 join to "1603".
            string _currentNumber = string.Empty + currentNumber[0] + currentNumber[1] +  currentNumber[2] + currentNumber[3];

            i = 0;

            if(_currentNumber == passcodeString)
            {
                  
				StartCoroutine(OpenTheDoor_Delay());
				// This loop's local i hides the field, which was already reset above.
				for(int i=0;i<pressedNumber_Text.Length;i++)
				{
					pressedNumber_Text[i].text = " ";
					currentNumber[i] = " ";
				}
            }
		
            else
            {
                wrongDialog.SetActive(true);
                for(int i=0;i<pressedNumber_Text.Length;i++)
                {
                    pressedNumber_Text[i].text = " ";
                    currentNumber[i] = " ";
                }
            }
        }

    }
	
	public void OkButton_OnClick()
	{
		buttonClick.Play();
		wrongDialog.SetActive(false);
		for(int i=0;i<pressedNumber_Text.Length;i++)
		{
			pressedNumber_Text[i].text = " ";
			currentNumber[i] = " ";
		}
		// Outside the loop this is the field, so the next digit goes into the first slot.
		i = 0;
	}

	public void BackButton_OnClick()
	{
		buttonClick.Play ();
		for(int i=0;i<pressedNumber_Text.Length;i++)
		{
			pressedNumber_Text[i].text = " ";
			currentNumber[i] = " ";
		}
		i = 0;
	}

	


	IEnumerator OpenTheDoor_Delay()
	{
		DoorOpenSound.Play ();
		yield return new WaitForSeconds (1.5f);
		myTps.PassCode_is_Accepted ();

	}

   
}
