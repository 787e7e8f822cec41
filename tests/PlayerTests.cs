/*
 * Drives the level from Level() through button clicks, health changes and time advanced with
 * Host.Run, then reads back the state of the manager, health and controller. The transform and
 * giant paths run on timers, so each test waits a set number of seconds before asserting. The
 * round loss is also timed: death shows the failed panel only after GameLooseDelay.
 */
using MalbersAnimations;
using UnityEngine;
using Xunit;

/// <summary>Transforming, swapping, the giant, damage, death, revive and healing.</summary>
public class PlayerTests : GameTest
{
    /// <summary>
    /// One second in, the transform is still running and the car is hidden. By three seconds the
    /// car, its camera and its controls are on, the robot side is off, the car camera follows this
    /// car and the button shows the sprite for turning back.
    /// </summary>
    [Fact]
    public void TransformButtonTurnsTheRobotIntoItsCarAndBackAfterTheDelay()
    {
        LevelScene scene = Level();
        PlayerStuff first = scene.Manager.Players[0];
        scene.TransformButton.onClick.Invoke();
        Host.Run(1f);
        Assert.True(scene.Game.isTransforming);
        Assert.False(first.TransformedObject.activeSelf);
        Host.Run(2f);
        Assert.Equal(TransformType.Car, scene.Manager.CurrentType);
        Assert.True(first.TransformedObject.activeSelf && first.TransformedCamera.activeSelf && first.TransformedControls.activeSelf);
        Assert.False(first.Player.activeSelf || first.Camera.activeSelf || first.PlayerControls.activeSelf);
        Assert.Same(first.TransformedObject, first.TransformedCamera.GetComponent<RCC_Camera>().playerCar);
        Assert.Same(scene.Manager.TransformedSpriteToTransformer, scene.Manager.TransformButton.overrideSprite);

        // The reverse also completes within three seconds: the robot and its controls return, the
        // flag clears and the button shows the sprite for the car again.
        scene.TransformButton.onClick.Invoke();
        Host.Run(3f);
        Assert.Equal(TransformType.Transformer, scene.Manager.CurrentType);
        Assert.True(first.Player.activeSelf && first.PlayerControls.activeSelf);
        Assert.False(first.TransformedObject.activeSelf || scene.Game.isTransforming);
        Assert.Same(scene.Manager.TransformedSpriteToCar, scene.Manager.TransformButton.overrideSprite);
    }

    /// <summary>
    /// The level is changed after the first frame, so the buttons are checked only after a full
    /// trip to the car and back. Level 2 hides both buttons and level 4 shows them.
    /// </summary>
    [Theory]
    [InlineData(2, false, false)]
    [InlineData(4, true, true)]
    public void BackInRobotFormTheSwapAndGiantButtonsFollowTheLevel(int level, bool swap, bool giant)
    {
        LevelScene scene = Level();
        scene.Game.CurrentLevel = level;
        scene.TransformButton.onClick.Invoke();
        Host.Run(3f);
        scene.TransformButton.onClick.Invoke();
        Host.Run(3f);
        Assert.Equal(swap, scene.SwapButton.gameObject.activeSelf);
        Assert.Equal(giant, scene.GiantButton.gameObject.activeSelf);
    }

    /// <summary>
    /// Robots 0, 1 and 3 start unlocked and robot 2 locked. The first press puts robot 1 at (3, 0,
    /// 7). From robot 1 the next robot, 2, is locked, so the second press returns to robot 0 and
    /// skips robot 3.
    /// </summary>
    [Fact]
    public void SwapMovesToTheNextUnlockedRobotInPlaceAndFallsBackToTheFirst()
    {
        LevelScene scene = Level();
        PlayerStuff[] players = scene.Manager.Players;
        Assert.True(players[0].status && players[1].status && players[3].status && scene.Manager.Giant.status);
        Assert.False(players[2].status);
        players[0].Player.transform.position = new Vector3(3, 0, 7);

        scene.SwapButton.onClick.Invoke();
        Assert.Equal(1, scene.Manager.PlayerIndex);
        Assert.True(players[1].Player.activeSelf);
        Assert.False(players[0].Player.activeSelf);
        Assert.Equal(new Vector3(3, 0, 7), players[1].Player.transform.position);

        scene.SwapButton.onClick.Invoke();
        Assert.Equal(0, scene.Manager.PlayerIndex);
        Assert.True(players[0].Player.activeSelf);
        Assert.False(players[2].Player.activeSelf);
    }

    /// <summary>
    /// The new car takes over the old car's velocity, (0, 0, 12), and the current health, 40, as
    /// its Animal life.
    /// </summary>
    [Fact]
    public void ACarSwapKeepsSpeedAndHealth()
    {
        LevelScene scene = Level();
        scene.TransformButton.onClick.Invoke();
        Host.Run(3f);
        scene.Manager.Players[0].TransformedObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 12);
        scene.Health.playerHealth = 40f;
        scene.SwapButton.onClick.Invoke();
        GameObject car = scene.Manager.Players[1].TransformedObject;
        Assert.True(car.activeSelf);
        Assert.Equal(new Vector3(0, 0, 12), car.GetComponent<Rigidbody>().velocity);
        Assert.Equal(40f, car.GetComponent<Animal>().life);
    }

    /// <summary>
    /// At three seconds the giant is active and the transform button is hidden; by 5.1 seconds
    /// health and maximum are both 1000. A second press restores the saved 80 out of 100.
    /// </summary>
    [Fact]
    public void GiantButtonMakesTheGiantWith1000HealthAndTheNextPressReverts()
    {
        LevelScene scene = Level();
        scene.Health.playerHealth = 80f;
        scene.GiantButton.onClick.Invoke();
        Host.Run(3f);
        Assert.True(scene.Manager.IsGiant);
        Assert.True(scene.GiantRobot.gameObject.activeSelf);
        Assert.False(scene.TransformButton.gameObject.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(1000f, scene.Health.playerHealth);
        Assert.Equal(1000f, scene.Health.MaxHealth);

        scene.GiantButton.onClick.Invoke();
        Host.Run(5.1f);
        Assert.False(scene.Manager.IsGiant);
        Assert.True(scene.Robots[0].gameObject.activeSelf);
        Assert.Equal(80f, scene.Health.playerHealth);
        Assert.Equal(100f, scene.Health.MaxHealth);
    }

    /// <summary>
    /// The enemy five units ahead deals 2 damage within 0.04 s, so 100 falls to 98 and the slider
    /// fills to 98 / 100 = 0.98.
    /// </summary>
    [Fact]
    public void EnemyFireLowersHealthAndKillsTheRobotWhichLosesTheRoundAfterThreeSeconds()
    {
        LevelScene scene = Level();
        Object.Instantiate(scene.EnemyPrefab, new Vector3(0, 0, 5), Quaternion.identity);
        Host.Run(0.04f);
        Assert.Equal(98f, scene.Health.playerHealth);
        Assert.Equal(0.98f, scene.Health.playerHealthSlider.fillAmount, 3);
        Assert.True(BleedBehavior.BloodAmount > 0f);

        // From 1 health the robot dies within two seconds. The failed panel then waits another
        // GameLooseDelay of 3 seconds.
        scene.Health.playerHealth = 1f;
        Host.Run(2f);
        Assert.True(scene.Health.PlayerDead);
        Assert.False(scene.Manager.Players[0].PlayerControls.activeSelf);
        Assert.True(scene.Robots[0].GetComponent<Animator>().GetBool("Dead"));
        Assert.False(scene.Robots[0].enabled || scene.Robots[0].GetComponent<ThirdPersonUserControl>().enabled);
        Assert.Equal(3f, scene.Controller.GameLooseDelay);
        Assert.False(scene.Controller.LevelFailedPanel.activeSelf);
        Host.Run(3f);
        Assert.True(scene.Controller.LevelFailedPanel.activeSelf);
        Assert.Contains("Level failed: died", Logs);
    }

    /// <summary>
    /// 200 damage is twice the starting 100. A car death sets Death, not the Dead flag robots use,
    /// and stops Animal and MalbersInput.
    /// </summary>
    [Fact]
    public void CarDeathPlaysTheAnimalDeath()
    {
        LevelScene scene = Level();
        scene.TransformButton.onClick.Invoke();
        Host.Run(3f);
        GameObject car = scene.Manager.Players[0].TransformedObject;
        scene.Health.ReducePlayerHealth(200f, new Collision(car));
        Assert.True(car.GetComponent<Animator>().GetBool("Death"));
        Assert.False(car.GetComponent<Animal>().enabled || car.GetComponent<MalbersInput>().enabled);
    }

    /// <summary>
    /// The hit comes before the 5.1 s by which the giant test sees 1000 health, so 200 damage is
    /// lethal here.
    /// </summary>
    [Fact]
    public void GiantDeathStopsTheGiant()
    {
        LevelScene scene = Level();
        scene.GiantButton.onClick.Invoke();
        Host.Run(3f);
        scene.Health.ReducePlayerHealth(200f);
        Assert.True(scene.GiantRobot.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(scene.GiantRobot.enabled || scene.GiantRobot.GetComponent<ThirdPersonUserControl>().enabled);
    }

    /// <summary>
    /// A lethal hit (3 health, 10 damage) with the video available revives the player to 100 and
    /// uses up the video.
    /// </summary>
    [Fact]
    public void WithARewardedVideoDeathOffersItAndWatchingRevives()
    {
        LevelScene scene = Level();
        ConsoliAds.Instance.MakeRewardedVideoAvailable(4);
        scene.Health.playerHealth = 3f;
        scene.Health.ReducePlayerHealth(10f);
        Assert.Equal(100f, scene.Health.playerHealth);
        Assert.Equal(1, scene.Health.revivesTaken);
        Assert.False(scene.Health.PlayerDead || scene.Game.RoundOver);
        Assert.False(ConsoliAds.Instance.IsRewardedVideoAvailable(4));
    }

    /// <summary>
    /// Time is reset at once, and the panel appears within one second.
    /// </summary>
    [Fact]
    public void GameLooseRestoresTimeAndEndsTheRound()
    {
        LevelScene scene = Level();
        Time.timeScale = 0.2f;
        scene.Health.GameLoose();
        Assert.Equal(1f, Time.timeScale);
        Host.Run(1f);
        Assert.True(scene.Controller.LevelFailedPanel.activeSelf);
    }

    /// <summary>
    /// The enemy's collider leaves health at 90. The robot caps it at 100, not 110, and a second
    /// entry at 50 heals nothing.
    /// </summary>
    [Fact]
    public void HealthPackHealsThePlayerOnceUpToTheCap()
    {
        LevelScene scene = Level();
        Collider robot = scene.Robots[0].GetComponent<Collider>();
        scene.Health.playerHealth = 90f;
        scene.Pack.SendMessage("OnTriggerEnter", scene.EnemyPrefab.GetComponent<Collider>());
        Assert.Equal(90f, scene.Health.playerHealth);
        scene.Pack.SendMessage("OnTriggerEnter", robot);
        Assert.Equal(100f, scene.Health.playerHealth);
        scene.Health.playerHealth = 50f;
        scene.Pack.SendMessage("OnTriggerEnter", robot);
        Assert.Equal(50f, scene.Health.playerHealth);
        Assert.Equal(1, scene.Game.TasksDone);
    }
}
