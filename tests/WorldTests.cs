/*
 * Tests scene helpers by sending Unity messages such as OnTriggerEnter straight to components and
 * advancing time with Host.Run. Enemy builds targets on a chosen layer, so the bounds, kill zone
 * and tracker tests can tell layer 9 from other layers. Timer and debris objects stay inactive
 * while they are configured, so their components wake with the test's settings. The alias A
 * shortens TimedObjectActivator and its nested types.
 */
using System.Reflection;
using PathologicalGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;
using Xunit;
using A = UnityStandardAssets.Utility.TimedObjectActivator;

/// <summary>Cutscene and fader, bounds and kill zone, timed helpers, spawner follow, logs.</summary>
public class WorldTests : GameTest
{
    /// <summary>
    /// Placed at z = 500 with a capsule collider so trigger messages have a collider to pass.
    /// </summary>
    static ShootingBehaviour Enemy(int layer)
    {
        var e = Spawn<ShootingBehaviour>("Enemy " + layer);
        e.gameObject.layer = layer;
        e.gameObject.AddComponent<CapsuleCollider>();
        e.transform.position = new Vector3(0, 0, 500);
        return e;
    }

    /// <summary>
    /// At start the UI is hidden, the music is stopped and the canvas is shown. Shortly before the
    /// director time the fader is still clear. Five seconds later the screen is nearly black but
    /// the cutscene is still running and no task has been counted. Half a second after that the
    /// cutscene and canvas are gone, the UI and music are back, and one task is counted.
    /// </summary>
    [Fact]
    public void CutsceneHidesGameplayUntilTheFaderEndsItThenRestoresItAndReportsTheTask()
    {
        LevelScene s = Level();
        CinematicsEnable c = s.Cutscene;
        GameObject ui = c.DeactiveOnEnable[0];
        Assert.False(ui.activeSelf || s.Music.isPlaying);
        Assert.True(c.Canvas.activeSelf);
        Host.Run((float)c.DirectorTime - 0.2f, 0.1f);
        Assert.Equal(0f, s.Fader.alpha);
        Host.Run(5f, 0.1f);
        Assert.True(c.gameObject.activeSelf && s.Fader.alpha > 0.9f);
        Assert.Equal(0, s.Game.TasksDone);
        Host.Run(0.5f, 0.1f);
        Assert.False(c.gameObject.activeSelf || c.Canvas.activeSelf);
        Assert.True(ui.activeSelf && s.Music.isPlaying);
        Assert.Equal(1, s.Game.TasksDone);
    }

    /// <summary>
    /// The fade reaches black by 5.2 s and clears by 11.4 s. The fade by itself leaves the cutscene
    /// active.
    /// </summary>
    [Fact]
    public void FaderFadesToBlackAndBackWithoutEndingTheCutscene()
    {
        LevelScene s = Level();
        s.FadeButton.StartFader();
        Host.Run(5.2f, 0.1f);
        Assert.Equal(1f, s.Fader.alpha);
        Host.Run(6.2f, 0.1f);
        Assert.Equal(0f, s.Fader.alpha);
        Assert.True(s.Cutscene.gameObject.activeSelf);
    }

    /// <summary>
    /// The delay is about one second: the panel is not shown at 0.9 s and is shown by 1.1 s.
    /// </summary>
    [Fact]
    public void FallingOutOfBoundsFailsTheLevelAfterTheControllersDelay()
    {
        LevelScene s = Level();
        s.OutOfBounds.SendMessage("OnTriggerEnter", s.Robots[0].GetComponent<Collider>());
        Host.Run(0.9f);
        Assert.False(s.Controller.LevelFailedPanel.activeSelf);
        Host.Run(0.2f);
        Assert.True(s.Controller.LevelFailedPanel.activeSelf);
        Assert.Contains("Level failed: out of bounds", Logs);
    }

    /// <summary>
    /// 500 damage taken from 100 health leaves -400 and marks the enemy Dead.
    /// </summary>
    [Fact]
    public void KillZoneDeals500DamageToAnEnemy()
    {
        ShootingBehaviour e = Enemy(9);
        Level().KillZone.SendMessage("OnTriggerEnter", e.GetComponent<Collider>());
        Assert.Equal(State.Dead, e.AttackState);
        Assert.Equal(-400f, e.Health);
    }

    /// <summary>
    /// A layer 9 enemy leaving bounds, a layer 0 object in the kill zone and the robot in the kill
    /// zone end nothing and cost the object no health. Two exits by the robot, 0.5 s apart, log one
    /// failure.
    /// </summary>
    [Fact]
    public void BoundsAndKillZoneIgnoreOtherLayersAndTheRoundFailsOnce()
    {
        LevelScene s = Level();
        ShootingBehaviour prop = Enemy(0);
        Collider robot = s.Robots[0].GetComponent<Collider>();
        s.OutOfBounds.SendMessage("OnTriggerEnter", Enemy(9).GetComponent<Collider>());
        s.KillZone.SendMessage("OnTriggerEnter", prop.GetComponent<Collider>());
        s.KillZone.SendMessage("OnTriggerEnter", robot);
        Host.Run(2f);
        Assert.False(s.Game.RoundOver);
        Assert.Equal(100f, prop.Health);
        s.OutOfBounds.SendMessage("OnTriggerEnter", robot);
        Host.Run(0.5f);
        s.OutOfBounds.SendMessage("OnTriggerEnter", robot);
        Host.Run(2f);
        Assert.Single(Logs, l => l.StartsWith("Level failed"));
    }

    /// <summary>
    /// The time is set before any frame runs, so the 1 s applies: the object is alive at 0.96 s and
    /// gone by 1.06 s.
    /// </summary>
    [Fact]
    public void DestroyItselfRemovesItsObjectAfterTheTimeSetBeforeStart()
    {
        var d = Spawn<DestroyItself>();
        d.time = 1f;
        Host.Run(0.96f);
        Assert.True(d.gameObject);
        Host.Run(0.1f);
        Assert.False(d.gameObject);
    }

    /// <summary>
    /// The object hides 0.2 s after each activation: it is still shown at 0.16 s and off by 0.22 s,
    /// and the same happens after it is re-enabled.
    /// </summary>
    [Fact]
    public void DisableAfterTimeHidesEachActivationAfterAFifthOfASecond()
    {
        GameObject hit = Spawn<DisableAfterTime>().gameObject;
        Host.Run(0.16f);
        Assert.True(hit.activeSelf);
        Host.Run(0.06f);
        Assert.False(hit.activeSelf);
        hit.SetActive(true);
        Host.Run(0.22f);
        Assert.False(hit.activeSelf);
    }

    static A.Entry E(GameObject target, A.Action action, float delay) => new A.Entry { target = target, action = action, delay = delay };

    /// <summary>
    /// Traced: by 0.6 s Shown is on; by 1.1 s Hidden is off; by 1.6 s Gone is destroyed. At 2 s the
    /// reload destroys Shown and the timer and leaves "Test" loaded.
    /// </summary>
    [Fact]
    public void TimedObjectActivatorRunsEachEntryAtItsDelayFromAwake()
    {
        GameObject shown = new GameObject("Shown"), hidden = new GameObject("Hidden"), gone = new GameObject("Gone"), timer = new GameObject("Timer");
        shown.SetActive(false);
        timer.SetActive(false);
        timer.AddComponent<A>().entries.entries = new[] { E(shown, A.Action.Activate, 0.5f), E(hidden, A.Action.Deactivate, 1f), E(gone, A.Action.Destroy, 1.5f), E(null, A.Action.ReloadLevel, 2f) };
        timer.SetActive(true);
        Host.Run(0.6f);
        Assert.True(shown.activeSelf && hidden.activeSelf);
        Host.Run(0.5f);
        Assert.True(!hidden.activeSelf && gone);
        Host.Run(0.5f);
        Assert.True(!gone && shown);
        Host.Run(0.5f);
        Assert.False(shown || timer);
        Assert.Equal("Test", SceneManager.GetSceneAt(0).name);
    }

    /// <summary>
    /// Sets the private detach flag and the 0.5 s timeout by reflection while the object is
    /// inactive, then activates it.
    /// </summary>
    static GameObject Debris(bool detach)
    {
        var go = new GameObject("Debris");
        go.SetActive(false);
        new GameObject("Piece").transform.SetParent(go.transform);
        var d = go.AddComponent<TimedObjectDestructor>();
        foreach (var (f, v) in new (string, object)[] { ("m_DetachChildren", detach), ("m_TimeOut", 0.5f) })
            typeof(TimedObjectDestructor).GetField(f, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(d, v);
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Both objects go between 0.46 s and 0.56 s. The detached child survives with no parent, while
    /// the other child goes with its parent.
    /// </summary>
    [Fact]
    public void TimedObjectDestructorDestroysAfterItsTimeoutKeepingDetachedChildren()
    {
        GameObject kept = Debris(true), lost = Debris(false);
        GameObject keptPiece = kept.transform.GetChild(0).gameObject, lostPiece = lost.transform.GetChild(0).gameObject;
        Host.Run(0.46f);
        Assert.True(kept && lost);
        Host.Run(0.1f);
        Assert.False(kept || lost || lostPiece);
        Assert.True(keptPiece && keptPiece.transform.parent == null);
    }

    /// <summary>
    /// The spawner moves to the active robot's position, (4, 0, 9), on the next frame.
    /// </summary>
    [Fact]
    public void TrafficSpawnerFollowsTheActivePlayer()
    {
        LevelScene s = Level();
        s.Robots[0].transform.position = new Vector3(4, 0, 9);
        Host.Frame();
        Assert.Equal(new Vector3(4, 0, 9), Object.FindObjectOfType<ITSspawnerFollow>().transform.position);
    }

    /// <summary>
    /// With robot 0 hidden, the spawner follows robot 1 to (-3, 0, 2). After robot 1 is destroyed,
    /// it follows robot 2 to (6, 0, 1).
    /// </summary>
    [Fact]
    public void TrafficSpawnerFindsTheNextPlayerWhenItsTargetIsHiddenOrDestroyed()
    {
        LevelScene s = Level();
        Transform spawner = Object.FindObjectOfType<ITSspawnerFollow>().transform;
        s.Robots[0].gameObject.SetActive(false);
        s.Robots[1].gameObject.SetActive(true);
        s.Robots[1].transform.position = new Vector3(-3, 0, 2);
        Host.Frame();
        Assert.Equal(new Vector3(-3, 0, 2), spawner.position);
        Object.Destroy(s.Robots[1].gameObject);
        s.Robots[2].gameObject.SetActive(true);
        s.Robots[2].transform.position = new Vector3(6, 0, 1);
        Host.Frame();
        Assert.Equal(new Vector3(6, 0, 1), spawner.position);
    }

    /// <summary>
    /// Logs must equal exactly these two messages, in call order.
    /// </summary>
    [Fact]
    public void ActiveDeactiveLogsWhenItsRendererBecomesVisibleOrInvisible()
    {
        GameObject prop = Spawn<MeshRenderer>("Prop").gameObject;
        prop.AddComponent<ActiveDeactive>();
        prop.SendMessage("OnBecameVisible");
        prop.SendMessage("OnBecameInvisible");
        Assert.Equal(new[] { "Visible", "Invisible" }, Logs);
    }

    /// <summary>
    /// The bird is not on the tracker's target layers, so its entry is reported with both object
    /// names.
    /// </summary>
    [Fact]
    public void TrackerLogsAnEntrantOffItsLayers()
    {
        var tracker = Spawn<TargetTracker>("Area");
        tracker.gameObject.AddComponent<DemoAreaTargetTrackerOnNotDetected>();
        tracker.SendMessage("OnTriggerEnter", Spawn<CapsuleCollider>("Bird"));
        Assert.Contains("OnNotDetected triggered for tracker 'Area' by target 'Bird'.", Logs);
    }

    /// <summary>
    /// A handler with no tracker on its object logs nothing. Toggling the handler still leaves one
    /// response, and the layer 9 enemy is detected and not logged. The bird logs once, and after
    /// the handler is disabled nothing more is logged.
    /// </summary>
    [Fact]
    public void TrackerLogIgnoresDetectedEntrantsDisabledTimesAndRepeatedEnables()
    {
        Spawn<DemoAreaTargetTrackerOnNotDetected>();
        var tracker = Spawn<TargetTracker>("Area");
        tracker.targetLayers = 1 << 9;
        var demo = tracker.gameObject.AddComponent<DemoAreaTargetTrackerOnNotDetected>();
        Collider enemy = Enemy(9).GetComponent<Collider>(), bird = Spawn<CapsuleCollider>("Bird");
        demo.enabled = false;
        demo.enabled = true;
        tracker.SendMessage("OnTriggerEnter", enemy);
        tracker.SendMessage("OnTriggerEnter", bird);
        demo.enabled = false;
        tracker.SendMessage("OnTriggerEnter", bird);
        Assert.Single(Logs, l => l.StartsWith("OnNotDetected"));
    }
}
