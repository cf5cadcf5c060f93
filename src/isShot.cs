using UnityEngine;
/// <summary>
/// On each enemy hit part (body and head): takes the player's shot and hands it to the part's
/// EnemyColliderDetection. Any bullet kills, so the enemy's health is not checked.
/// </summary>
public class isShot : MonoBehaviour
{
    // Sent by the weapon to the object that its shot hits.
    void ApplyDamage(float damage)
    {
        EnemyColliderDetection part = GetComponent<EnemyColliderDetection>();
        // Enemy.Death removes the part's component, so a dead enemy takes no more shots.
        if (part == null)
        {
            return;
        }
        part.Call_Damage(damage);
        part.Call_Death();
    }
}
