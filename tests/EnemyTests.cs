/*
 * Tests of enemy behaviour in a loaded level, asserted through animator flags, positions, shared
 * GameConstants flags and timed runs of the engine. The tests cover waypoint pauses, aiming after
 * an arrest or a civilian's death, and the player being spotted by the alert enemy or the shoot
 * enemy. They also cover burst firing and its damage, deaths from body and head shots with the
 * removal that follows, mission completion on level four, and an enemy escaping by car. The Shoot
 * helper switches to first person, aims the camera at one collider and fires once with a chosen
 * damage.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : World
{
    [Fact]
    public void EnemyStartsByTypeAndStaysFiveSecondsAtAWaypoint()
    {
        // The alert enemy idles (simpleIdle or idle) while the shoot enemy starts in plain idle,
        // so the two types begin in different states.
        var level = Level();
        var animator = level.AlertEnemy.enemyAnimator_Component;
        Assert.True(level.ShootEnemy.enemyAnimator_Component.GetBool("idle"));
        Assert.False(animator.GetBool("walk"));
        Assert.True(animator.GetBool("simpleIdle") || animator.GetBool("idle"));
        // After 4.9 s the alert enemy is still at z 40, and by 5.1 s it is walking. This brackets
        // the pause at a waypoint at five seconds.
        Engine.Run(4.9f);
        Assert.Equal(40, level.AlertEnemy.transform.position.z);
        Engine.Run(0.2f);
        Assert.True(animator.GetBool("walk"));
        Assert.False(animator.GetBool("simpleIdle") || animator.GetBool("idle"));
        // After one more second z lies between 41 and 43, so the enemy has left the waypoint and
        // moves forward along z.
        Engine.Run(1);
        Assert.InRange(level.AlertEnemy.transform.position.z, 41, 43);
    }

    [Fact]
    public void ArrestOrKilledCivilianMakesTheEnemyStopAndAim()
    {
        var level = Level();
        // The arrest flag alone is enough for one frame to mark the alert enemy isDead, stop its
        // hoMove and set aim. The shoot enemy does not react to the alert enemy's arrest.
        level.AlertEnemy.goingToArrest = true;
        Engine.Step();
        Assert.True(level.AlertEnemy.isDead);
        Assert.False(level.AlertEnemy.GetComponent<hoMove>().enabled);
        Assert.True(level.AlertEnemy.enemyAnimator_Component.GetBool("aim"));
        Assert.False(level.ShootEnemy.enemyAnimator_Component.GetBool("aim"));
        // A killed civilian is what makes the shoot enemy aim. It must also turn so that the
        // player lies within one degree of its forward vector.
        GameConstants.isCivilianKilled = true;
        Engine.Step();
        Assert.True(level.ShootEnemy.enemyAnimator_Component.GetBool("aim"));
        var enemy = level.ShootEnemy.transform;
        Assert.InRange(Vector3.Angle(enemy.forward, level.Tps.transform.position - enemy.position), 0, 1);
    }

    [Fact]
    public void AlertEnemyThatSeesThePlayerArrestsHim()
    {
        var level = Level();
        // This spot is seen by the alert enemy, which ends the game at once as an arrest. The
        // failure panel only follows by 1.5 s.
        level.Tps.transform.position = new Vector3(-20, 0, 48);
        Engine.Run(1);
        Assert.True(GameConstants.isPlayerVisible && GameConstants.isGameOver);
        Assert.True(level.AlertEnemy.isDead);
        Engine.Run(0.5f);
        Assert.True(level.GameOver.missionFailed_UI.activeSelf);
    }

    [Fact]
    public void ShootEnemyThatSeesThePlayerSetsAllFiringUntilStopFiring()
    {
        var level = Level();
        // This mirror spot on the +x side is seen by the shoot enemy, which starts firing for both
        // enemies instead of ending the game.
        level.Tps.transform.position = new Vector3(20, 0, 48);
        Engine.Run(1);
        Assert.True(GameConstants.goingToShoot);
        Assert.False(GameConstants.isGameOver);
        Assert.True(level.AlertEnemy.isFiringStart && level.ShootEnemy.isFiringStart);
        Assert.True(level.ShootEnemy.enemyAnimator_Component.GetBool("fire"));
        // Walking into the stopfiring zone clears goingToShoot and the firing flags within one
        // frame.
        level.Walk("stopfiring");
        Engine.Step();
        Assert.True(GameConstants.stopFiring);
        Assert.False(GameConstants.goingToShoot);
        Assert.False(level.ShootEnemy.isFiringStart);
        Assert.False(level.ShootEnemy.enemyAnimator_Component.GetBool("fire"));
    }

    [Fact]
    public void EyeIgnoresThePlayerOnceTheGameIsOver()
    {
        var level = Level();
        // With the game already over, the same spot that triggers an arrest no longer makes the
        // player visible or brings up the failure panel.
        GameConstants.isGameOver = true;
        level.Tps.transform.position = new Vector3(-20, 0, 48);
        Engine.Run(1);
        Assert.False(GameConstants.isPlayerVisible);
        Assert.False(level.GameOver.missionFailed_UI.activeSelf);
    }

    [Fact]
    public void EnemyFiresBurstsOfShotsThatCanHitThePlayer()
    {
        var level = Level();
        var firing = level.ShootEnemy.GetComponent<EnemyFiring>();
        var effect = firing.prefab_fireEffect;
        GameConstants.goingToShoot = true;
        // The fire effect appears between 1.9 and 2.1 s after goingToShoot is set. Its particles
        // only start playing by 3.1 s.
        Engine.Run(1.9f);
        Assert.False(effect.activeSelf);
        Engine.Run(0.2f);
        Assert.True(effect.activeSelf);
        Assert.False(effect.GetComponent<ParticleSystem>().isPlaying);
        Engine.Run(1);
        Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(firing.fireAudio.GetComponent<AudioSource>().isPlaying);
        // toggleCount counts shots in a burst. It is 1 at 3.1 s and 10 at 12.1 s, and it is back
        // to 0 by 13.1 s, so a burst ends after ten toggles. The player's health is still 3 after
        // the first burst.
        Assert.Equal(1, firing.toggleCount);
        Engine.Run(9);
        Assert.Equal(10, firing.toggleCount);
        Assert.Equal(3, level.Fps.currentHealth);
        Engine.Run(1);
        Assert.Equal(0, firing.toggleCount);
        Engine.Run(40);
        // After another 40 s at least one shot has hit, taking health from 3 down to somewhere
        // between 0 and 2.
        Assert.InRange(level.Fps.currentHealth, 0, 2);
    }

    [Fact]
    public void DeadEnemyStopsFiring()
    {
        var level = Level();
        var firing = level.ShootEnemy.GetComponent<EnemyFiring>();
        GameConstants.goingToShoot = true;
        Engine.Run(2.5f);
        // Killing the enemy in the middle of a burst must hide the effect and reset toggleCount
        // within the next 20 s.
        level.ShootEnemy.isDead = true;
        Engine.Run(20);
        Assert.False(firing.prefab_fireEffect.activeSelf);
        Assert.Equal(0, firing.toggleCount);
    }

    static void Shoot(LevelScene level, GameObject part, float damage)
    {
        // Each call switches to first person again before aiming, so the helper can be used on its
        // own at the start of a test.
        level.Tps.SwitchToFPS();
        var weapon = level.Fps.playerWeapon.weaponOrder[1].GetComponent<WeaponBehavior>();
        weapon.damage = damage;
        level.Fps.fpsCamera.transform.LookAt(part.transform);
        weapon.Fire();
    }

    [Fact]
    public void ShotEnemyDiesFallsShowsItsPasscodeAndIsRemoved()
    {
        var level = Level();
        var enemy = level.AlertEnemy;
        // A 30-damage body shot takes health from 100 to 70, yet it already marks the enemy dead
        // and sets the dead animation.
        Shoot(level, enemy.bodyCollider, 30);
        Assert.Equal(70, enemy.currentHealth);
        Assert.True(enemy.isDead && enemy.enemyAnimator_Component.GetBool("dead"));
        // On death the body's hit script and the head object are removed and the detection
        // collider is hidden. The death sound plays with linear rolloff.
        Assert.Null(enemy.bodyCollider.GetComponent<EnemyColliderDetection>());
        Assert.Null(GameObject.Find("AlertEnemy.Head"));
        Assert.False(enemy.playerDetectionCollider.activeSelf);
        var voice = enemy.GetComponent<AudioSource>();
        Assert.True(voice.isPlaying && voice.clip == enemy.death_Sound && voice.rolloffMode == AudioRolloffMode.Linear);
        Engine.Run(1);
        Assert.False(enemy.GetComponent<Rigidbody>().isKinematic);
        Assert.True(enemy.passcode.activeSelf);
        // Shooting the corpse again leaves killCount at 1, so a kill is only counted once.
        Shoot(level, enemy.bodyCollider, 30);
        Assert.Equal(1, level.Tps.killCount);
        // The enemy still exists at 14.9 s and is gone at 15.1 s, so it is removed about 15 s
        // after death.
        Engine.Run(13.9f);
        Assert.NotNull(GameObject.Find("AlertEnemy"));
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("AlertEnemy"));
    }

    [Fact]
    public void HeadShotDealsAThousand()
    {
        var level = Level();
        Shoot(level, level.ShootEnemy.headCollider, 30);
        // A head shot subtracts 1000 whatever the weapon damage: 100 - 1000 gives -900.
        Assert.Equal(-900, level.ShootEnemy.currentHealth);
        Assert.True(level.ShootEnemy.isDead);
    }

    [Fact]
    public void ShootEnemyDeathOnLevelFourCompletesTheMission()
    {
        var level = Level(4);
        Shoot(level, level.ShootEnemy.bodyCollider, 30);
        // On level four the complete panel appears between 1.4 and 1.5 s after the shoot enemy
        // dies.
        Engine.Run(1.4f);
        Assert.False(level.GameOver.missionComplete_UI.activeSelf);
        Engine.Run(0.1f);
        Assert.True(level.GameOver.missionComplete_UI.activeSelf);
    }

    [Fact]
    public void EnemyReachingTheCarIsHiddenAndTheCarDrives()
    {
        var level = Level();
        var car = level["Car"];
        // Placing the enemy on the car door in one frame hides the enemy and enables the car's
        // collider. Within a second the car has driven past z 40.
        level.AlertEnemy.transform.position = level["CarDoor"].transform.position;
        Engine.Step();
        Assert.False(level.AlertEnemy.gameObject.activeSelf);
        Assert.True(car.GetComponent<BoxCollider>().enabled);
        Engine.Run(1);
        Assert.True(car.transform.position.z > 40);
    }
}
