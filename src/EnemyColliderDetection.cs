using UnityEngine;
/// <summary>
/// This class is of components "enemyColliderDetection.cs" because
/// there were 2 components(body and head) that detects that player shot which type of damage.
/// </summary>
public class EnemyColliderDetection : MonoBehaviour
{
    public Enemy enemyScript;              // enemy Script where health,death, and damage is called.
    public  EnemyColliderPart enemyColliderPart; // enemy body and enemy Head[components]

    /// <summary>    
    ///   This Call_Demage is Called from "isShot.cs" when player shot the enemy.
    ///   we use this function for distinguish with the enemy parts(whether playerShot particular Enemy's Collider part);
    /// </summary>
    public void Call_Damage(float weaponDamgeAmount)        // distinguish on behalf of weapondamage
    {
        if (enemyColliderPart == EnemyColliderPart.body)
        {
            // Body hits take the weapon's damage value.
            enemyScript.DoDemage(weaponDamgeAmount); // player can kill any eneymy even with unArmed.
        }
        if (enemyColliderPart == EnemyColliderPart.head)
        {
            // Head hits deal a flat 1000, enough to exceed any health below that.
            enemyScript.DoDemage(1000); // some enemy have comply weapon as any enemy have only body collider part.
        }
    }
    /// <summary>
    /// return enemy current health
    ///  This function is not used because we Able to Kill All enemy from any bullet.
    /// </summary>
    public float GetEnemy_Health()
    {

        return enemyScript.Get_Health();
    }
    /// <summary>
    ///  This Function is Called when enemy is Dead (isShot.cs).
    /// </summary>
    public void Call_Death()
    {

        enemyScript.Death();
    }
    public enum EnemyColliderPart  // enum for all collider part attached to enmey 
    {                              // inpatricular level.
        body,
        head,
    }
}
