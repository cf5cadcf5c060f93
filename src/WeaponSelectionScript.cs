using UnityEngine;
/// <summary>
/// The third-person weapons: shows the selected one and keeps its index in GameConstants.weaponIndex.
/// </summary>
public class WeaponSelectionScript : MonoBehaviour
{
    public GameObject[] weapons;              // third-person weapons, named "m1911", "mp5", "m200"
    public GameObject weaponSelection_Button;
    public bool changeFTPS;                   // true while the first-person view is on

    public void SelectWeapon(string weaponName)
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].SetActive(weapons[i].name == weaponName);
            if (weapons[i].name == weaponName)
            {
                GameConstants.weaponIndex = i;
            }
        }
    }
}
