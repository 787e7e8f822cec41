/*
 * Builds a fresh level scene per test with Level(), drives it with button clicks, virtual-input
 * presses and SendMessage calls standing in for animation events and physics callbacks, and
 * advances it with Host.Frame and Host.Run before checking health, animator parameters, active
 * objects and task counts. Enemies start at 100 health. Figures such as 120 damage in 0.7 seconds
 * fix fire rate and damage per shot together, so retuning either changes them.
 */
using UnityEngine;
using Xunit;

/// <summary>Attacks, the special, weapons, animation events, the enemy wave and the level's tasks.</summary>
public class CombatTests : GameTest
{
    /// <summary>
    /// Places the copy at (0, 0, z); tests choose z to set the range, as 40 versus 20 in the enemy
    /// firing test.
    /// </summary>
    static ShootingBehaviour Enemy(LevelScene scene, float z)
    {
        return Object.Instantiate(scene.EnemyPrefab, new Vector3(0, 0, z), Quaternion.identity);
    }

    /// <summary>The attack clip switches the hit box on and the physics reports what it touches.</summary>
    static void Strike(HitBoxDamage box, Component target)
    {
        box.GetComponent<Collider>().enabled = true;
        box.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
    }

    [Fact]
    public void EachPunchDamagesTheEnemyItStrikes()
    {
        LevelScene scene = Level();
        ShootingBehaviour first = Enemy(scene, 50), second = Enemy(scene, 60);
        HitBoxDamage fist = scene.Robots[0].HitBoxDamageCache[0];
        scene.FireButton.SetDownState();
        Host.Frame();
        Assert.True(scene.Robots[0].GetComponent<Animator>().GetBool("Melee"));
        // A strike takes 35 health (100 to 65) and shows the particle, while a second target
        // struck in the same frame keeps its 100.
        Strike(fist, first);
        Assert.Equal(65f, first.Health);
        Assert.True(fist.Particle.activeSelf);
        Strike(fist, second);
        Assert.Equal(100f, second.Health);
        // After another frame the fist hits the second enemy for 35, while the first, not struck
        // again, stays at 65.
        Host.Frame();
        Strike(fist, second);
        Assert.Equal(65f, second.Health);
        Assert.Equal(65f, first.Health);
        Host.Run(0.3f);
        Assert.False(fist.Particle.activeSelf);
    }

    [Fact]
    public void ShootingModeDamagesWhatTheGunAimsAtAtTheFireRateUntilItAimsAway()
    {
        LevelScene scene = Level();
        ShootingBehaviour enemy = Enemy(scene, 10);
        enemy.Health = 1000f;
        // Dropdown entry 1 offers the fire-mode button, and its click enters shooting mode before
        // fire is held.
        scene.AttackDropdown.value = 1;
        scene.Robots[0].UpdateEnum(scene.AttackDropdown);
        scene.FireModeButton.onClick.Invoke();
        scene.FireButton.SetDownState();
        // 0.7 seconds of held fire must take 120 health (1000 to 880).
        Host.Run(0.7f);
        Assert.Equal(880f, enemy.Health);
        Assert.True(scene.Robots[0].bullets.isPlaying);
        // Moved 50 units along x, the enemy is out of the aim and takes nothing for a further
        // second.
        enemy.transform.position = new Vector3(50, 0, 10);
        Host.Run(1f);
        Assert.Equal(880f, enemy.Health);
        scene.FireButton.SetUpState();
        Host.Frame();
        Assert.False(scene.Robots[0].bullets.isPlaying);
    }

    [Fact]
    public void SpecialButtonStrikesWithTheSpecialDamageAndCoolsDown()
    {
        LevelScene scene = Level();
        PlayerController robot = scene.Robots[0];
        ShootingBehaviour enemy = Enemy(scene, 50);
        enemy.Health = 1000f;
        UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonDown("Special");
        Host.Frame();
        scene.SpecialButton.onClick.Invoke();
        // The special index counts from 1: the move is read at special - 1, and SpecialBase must
        // equal the index itself.
        int special = robot.chacheIndexforSpecial;
        PlayerController.AnimationOverride move = robot.SpecialAnimationOverrideController[special - 1];
        HitBoxDamage box = robot.HitBoxDamageCache[robot.GiveIndex(move.Type)];
        Assert.Equal(special, robot.GetComponent<Animator>().GetInteger("SpecialBase"));
        Assert.False(scene.SpecialButton.interactable);

        // With IsSpecial and the manager's attack flag set, one strike takes exactly the move's
        // Damage.
        box.IsSpecial = true;
        scene.Manager.attack = true;
        Strike(box, enemy);
        Assert.Equal(1000f - move.Damage, enemy.Health);
        robot.SendMessage("ActivateEffect", null);
        Assert.Equal(move.Effect != null, Object.FindObjectOfType<DestroyItself>() != null);
        // Once RemoveAllListenerForSpecial is sent, special strikes from every hit box must deal
        // nothing more.
        robot.SendMessage("RemoveAllListenerForSpecial", null);
        foreach (HitBoxDamage each in robot.HitBoxDamageCache)
        {
            each.IsSpecial = true;
            scene.Manager.attack = true;
            Strike(each, enemy);
        }
        Assert.Equal(1000f - move.Damage, enemy.Health);

        // No time passes between the click and here, so the cooldown must end between 4.9 and 5.1
        // seconds, with the fill image going off as the button unlocks.
        Host.Run(4.9f);
        Assert.False(scene.SpecialButton.interactable);
        Host.Run(0.2f);
        Assert.True(scene.SpecialButton.interactable);
        Assert.False(scene.Cooldown.FillImage.enabled);
    }

    [Fact]
    public void TheSpecialInputStartsASpecialOnTheFrameItGoesDown()
    {
        LevelScene scene = Level();
        UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonDown("Special");
        Host.Frame();
        // Any value from 1 to 3 passes, so which special is picked is not fixed.
        Assert.InRange(scene.Robots[0].GetComponent<Animator>().GetInteger("SpecialBase"), 1, 3);
    }

    [Fact]
    public void SwapAttackTogglesSwordAndPunchAndTheSwordFollowsTheAttack()
    {
        LevelScene scene = Level();
        PlayerController giant = scene.GiantRobot;
        // The first click sets Sword: SwordOut plays, the sword shows, the swap icon offers Punch
        // and the attack icon shows the sword attack.
        scene.SwapAttackButton.onClick.Invoke();
        Assert.Equal(AttackType.Sword, giant.Attack);
        Assert.True(giant.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SwordOut"));
        Assert.Same(scene.SwapAttack.Punch, scene.SwapAttack.ImageComp.overrideSprite);
        Assert.Same(scene.SwapAttack.SwordAttack, scene.SwapAttack.ImageCompAttack.overrideSprite);
        Assert.True(giant.Sword.activeSelf);
        giant.SendMessage("MakeSwordInHand", null);
        Assert.Same(giant.HandPosition, giant.Sword.transform.parent);

        // The second click returns to Melee with SwordBack; MakeSwordInHand then WeaponSwitch, in
        // that order, must leave the sword hidden under the spine.
        scene.SwapAttackButton.onClick.Invoke();
        Assert.Equal(AttackType.Melee, giant.Attack);
        Assert.True(giant.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SwordBack"));
        giant.SendMessage("MakeSwordInHand", null);
        giant.SendMessage("WeaponSwitch", null);
        Assert.Same(giant.SpinePosition, giant.Sword.transform.parent);
        Assert.False(giant.Sword.activeSelf);
    }

    [Fact]
    public void ChoosingAnAttackInTheDropdownLeavesShootingMode()
    {
        LevelScene scene = Level();
        PlayerController robot = scene.Robots[0];
        scene.AttackDropdown.value = 1;
        robot.UpdateEnum(scene.AttackDropdown);
        Assert.True(scene.FireModeButton.gameObject.activeSelf);
        Assert.False(scene.FireButton.gameObject.activeSelf);
        scene.FireModeButton.onClick.Invoke();
        Assert.True(robot.crossHair.activeSelf);
        // Entry 2 picks Sword and leaves shooting mode, hiding the crosshair and fire-mode button
        // and showing the fire button and sword.
        scene.AttackDropdown.value = 2;
        robot.UpdateEnum(scene.AttackDropdown);
        Assert.Equal(AttackType.Sword, robot.Attack);
        Assert.False(robot.crossHair.activeSelf || scene.FireModeButton.gameObject.activeSelf);
        Assert.True(scene.FireButton.gameObject.activeSelf && robot.Sword.activeSelf);
    }

    [Fact]
    public void AnimationEventsThrowTheTornadoSlowTimeStepAndShowEffects()
    {
        LevelScene scene = Level();
        PlayerController robot = scene.Robots[0];
        robot.SendMessage("ThrowTornado", null);
        GameObject tornado = GameObject.Find("Tornado(Clone)");
        Assert.Equal(new Vector3(0, 0, 100), tornado.GetComponent<Rigidbody>().velocity);
        // ShowTrail with 0.25 starts the trail and sets the time scale to 0.25.
        robot.SendMessage("ShowTrail", 0.25f);
        Assert.True(robot.Trail.Emit);
        Assert.Equal(0.25f, Time.timeScale);
        // At scale 0.25, 5 / 0.25 - 0.1 = 19.9 host seconds are 4.975 scaled ones; after HideTrail
        // restores scale 1, 0.2 more makes 5.175, so the tornado's scaled lifetime must lie
        // between the two.
        Host.Run(5f / 0.25f - 0.1f);
        Assert.True(tornado);
        robot.SendMessage("HideTrail", null);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(0.2f);
        Assert.False(tornado);
        robot.SendMessage("RightFoot", null);
        Assert.Same(robot.rightFootStep, robot.GetComponent<AudioSource>().lastOneShot);
        Assert.False(robot.CharacterEffect.activeSelf);
        robot.SendMessage("ActivateCharacterEffect", null);
        Assert.True(robot.CharacterEffect.activeSelf);
    }

    [Fact]
    public void RunningIntoAPropKnocksItOverAndRemovesItLater()
    {
        LevelScene scene = Level();
        var prop = new GameObject("Crate") { tag = "Props" };
        prop.AddComponent<MeshCollider>();
        // The hit must make the collider convex, as Unity needs for a non-kinematic Rigidbody, and
        // push the prop to 5 along z, since Rigidbody forces add straight to velocity.
        scene.Robots[0].SendMessage("OnCollisionEnter", new Collision(prop));
        Assert.True(prop.GetComponent<MeshCollider>().convex);
        Assert.Equal(new Vector3(0, 0, 5), prop.GetComponent<Rigidbody>().velocity);
        Host.Run(6f);
        Assert.False(prop);
    }

    [Fact]
    public void ThePlayerStartsAWaveThatShootsBackAndReportsItsTaskOnceWhenDead()
    {
        LevelScene scene = Level();
        Host.Run(3f);
        Assert.Equal(0, scene.Game.TasksDone);
        // An enemy's collider entering the area is not recorded; only the player sets the area
        // off.
        scene.Area.SendMessage("OnTriggerEnter", scene.EnemyPrefab.GetComponent<Collider>());
        Assert.Empty(scene.Area.enemiesInThisArea);
        scene.Robots[0].transform.position = scene.Area.transform.position;
        scene.Area.SendMessage("OnTriggerEnter", scene.Robots[0].GetComponent<Collider>());
        Assert.False(scene.Area.GetComponent<Collider>().enabled || scene.Area.GetComponent<bl_MiniMapItem>().visible);
        Host.Run(2f);
        int count = scene.Area.enemiesInThisArea.Count;
        Assert.InRange(count, 2, 3);
        foreach (ShootingBehaviour enemy in scene.Area.enemiesInThisArea)
        {
            Assert.Same(scene.Area.circuit, enemy.GetComponent<UnityStandardAssets.Utility.WaypointProgressTracker>().circuit);
            Material[] body = enemy.transform.GetChild(0).GetComponent<MeshRenderer>().materials;
            Assert.Equal("Camouflage", body[0].mainTexture.name);
            Assert.Null(body[1].mainTexture);
        }
        Assert.True(scene.Health.playerHealth < 100f);

        // 500 damage each kills them all; the count reaches 1 within 1.1 seconds and stays 1 for 5
        // more, so the wave reports one task, not one per enemy.
        foreach (ShootingBehaviour enemy in scene.Area.enemiesInThisArea)
            enemy.SendMessage("RecieveDamage", 500f);
        Host.Run(1.1f);
        Assert.Equal(1, scene.Game.TasksDone);
        Host.Run(5f);
        Assert.Equal(1, scene.Game.TasksDone);
        Assert.All(scene.Area.enemiesInThisArea, enemy => Assert.False(enemy));
    }

    [Fact]
    public void AnEnemyShootsOnlyInRangeAtItsFireRateUntilItDies()
    {
        LevelScene scene = Level();
        ShootingBehaviour enemy = Enemy(scene, 40);
        Host.Run(1f);
        Assert.Equal(State.Patrol, enemy.AttackState);
        Assert.Equal(100f, scene.Health.playerHealth);
        // At z 20 the enemy attacks: 4.1 seconds take 6 health (100 to 94).
        enemy.transform.position = new Vector3(0, 0, 20);
        Host.Run(4.1f);
        Assert.Equal(State.Attack, enemy.AttackState);
        Assert.Equal(94f, scene.Health.playerHealth);
        // 100 damage takes it from 100 to 0: it is destroyed and 4 more seconds cost no health.
        enemy.RecieveDamage(100f);
        Host.Run(4f);
        Assert.Equal(94f, scene.Health.playerHealth);
        Assert.False(enemy);
    }

    [Fact]
    public void TheLevelCompletesWhenItsTasksAreDoneAndTheRoundEndsOnce()
    {
        LevelScene scene = Level();
        // Three TaskComplete calls finish the level, and after two the complete panel is still
        // hidden.
        scene.Levels.TaskComplete();
        scene.Levels.TaskComplete();
        Assert.False(scene.Controller.LevelCompletePanel.activeSelf);
        scene.Levels.TaskComplete();
        Assert.True(scene.Controller.LevelCompletePanel.activeSelf);
        // A loss reported after completion must not show the failed panel, even 2 seconds on.
        scene.Game.GameLoose(1);
        Host.Run(2f);
        Assert.False(scene.Controller.LevelFailedPanel.activeSelf);
    }
}
