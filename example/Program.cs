/*
 * Builds level 4's scene and drives a scripted session: the cutscene, a car transform, a robot
 * swap, a fight against the spawned wave and the health pack. Each step invokes button listeners
 * or sends OnTriggerEnter messages by hand in place of physics contacts, then lets frames pass.
 * The exit code is 0 only when nothing beyond plain Log messages was logged and the level complete
 * panel is active.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part: builds level 4's scene, then plays a short session frame by frame as the player
/// and the engine would, printing what the game logs.
/// </summary>
public static class Program
{
    public static int Main()
    {
        int errors = 0;
        // Warnings, errors, asserts and exceptions all count; plain Log messages do not.
        Application.logMessageReceived += (message, stack, type) => { if (type != LogType.Log) errors++; };

        LevelScene scene = LevelScene.Build();
        Host.Frame();

        Step("The cutscene plays");
        Host.Run((float)scene.Cutscene.DirectorTime + 7f, 0.1f);
        Console.WriteLine("cutscene active: " + scene.Cutscene.gameObject.activeSelf + ", music playing: " + scene.Music.isPlaying);

        Step("Transform to car");
        scene.TransformButton.onClick.Invoke();
        Host.Run(3f);
        Console.WriteLine("form: " + scene.Manager.CurrentType);

        Step("Swap robots");
        scene.SwapButton.onClick.Invoke();
        Console.WriteLine("robot " + (scene.Manager.PlayerIndex + 1) + " in form " + scene.Manager.CurrentType);

        Step("Transform back to robot");
        scene.TransformButton.onClick.Invoke();
        Host.Run(3f);
        PlayerController robot = scene.Robots[scene.Manager.PlayerIndex];
        Console.WriteLine("form: " + scene.Manager.CurrentType + ", active: " + robot.name);

        Step("Walk into the enemy area");
        robot.transform.position = scene.Area.transform.position;
        // No physics contact happens here, so the trigger message is sent directly with the
        // robot's collider.
        scene.Area.SendMessage("OnTriggerEnter", robot.GetComponent<Collider>());
        Host.Run(2f);

        Step("Attack with FireBullets until the wave is dead");
        scene.FireButton.SetDownState();
        // HitBoxes is the robot's first child and RightHand is its first child, as BuildFighter
        // orders them.
        Collider hitBox = robot.transform.GetChild(0).GetChild(0).GetComponent<Collider>();
        for (int swing = 0; swing < 40; swing++)
        {
            // Destroyed enemies compare false through Unity's object check, so the search skips
            // them as well as Dead ones; when none is left, the loop ends.
            ShootingBehaviour enemy = scene.Area.enemiesInThisArea.Find(e => e && e.AttackState != State.Dead);
            if (!enemy) break;
            Host.Frame();
            // The punch clip switches the hit box on; the physics reports what it touches.
            hitBox.enabled = true;
            hitBox.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
            hitBox.enabled = false;
            Host.Run(0.5f);
        }
        scene.FireButton.SetUpState();
        Host.Run(2f);
        Console.WriteLine("health after the fight: " + scene.Health.playerHealth);

        Step("Pick up the health pack");
        scene.Pack.SendMessage("OnTriggerEnter", robot.GetComponent<Collider>());
        Host.Run(1f);

        Step("Summary");
        Console.WriteLine("health: " + scene.Health.playerHealth + " of " + scene.Health.MaxHealth);
        Console.WriteLine("form: " + scene.Manager.CurrentType + " (robot " + (scene.Manager.PlayerIndex + 1) + ")");
        Console.WriteLine("tasks done: " + scene.Game.TasksDone + " of " + scene.Game.LevelTasks[scene.Game.CurrentLevel - 1]);
        Console.WriteLine("round: " + (scene.Controller.LevelCompletePanel.activeSelf ? "level complete"
            : scene.Controller.LevelFailedPanel.activeSelf ? "level failed" : "still running"));
        Console.WriteLine("errors logged: " + errors);
        return errors == 0 && scene.Controller.LevelCompletePanel.activeSelf ? 0 : 1;
    }

    static void Step(string title)
    {
        Console.WriteLine();
        Console.WriteLine("== " + title);
    }
}
