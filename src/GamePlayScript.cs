using UnityEngine;
/// <summary>
/// Game play of a level: the enemies' damage on the player and the purchased unlimited bullets.
/// </summary>
public class GamePlayScript : MonoBehaviour
{
    public FPS fps;                      // the player's health is kept by FPS
    public PlayerWeapons playerWeapons;  // the weapons of the first-person player

    // Called by EnemyFiring when a burst hits the player.
    public void SetDamage()
    {
        fps.Damage();
    }
    // Called by IApPurchaseHandler when the bullets are bought.
    public void Set_UnLimited_Bullets()
    {
        foreach (GameObject weapon in playerWeapons.weaponOrder)
        {
            weapon.GetComponent<WeaponBehavior>().unlimitedBullets = true;
        }
    }
}
