using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes, clicks by name and steps frames, as the example does.</summary>
public abstract class Fight
{
    protected readonly StringWriter log = new StringWriter();

    protected Fight()
    {
        Console.SetOut(log);
        File.Delete(PlayerPrefs.file);
        GameController.node1_subnode_unlocked = 0;
        Engine.quit = false;
        Scenes.install();
    }

    protected static void load(int index)
    {
        SceneManager.LoadScene(index);
        Engine.Frame(0);
    }

    protected static void run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f) Engine.Frame(0.02f);
    }

    protected static void run_until(Func<bool> done)
    {
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < 1000, "timed out");
            Engine.Frame(0.02f);
        }
    }

    protected static void click(string name) => Scenes.type(name);

    /// <summary>Clicks a Player button and waits until its action is done.</summary>
    protected static void act(string name)
    {
        click(name);
        var action = player.buttons.First(b => b.gameObject.name == name).GetComponent<Basic_Action>();
        run_until(() => !action.action_ongoing);
    }

    protected static GameObject find(string name) => Engine.objects.First(o => o.name == name);

    protected static Player_Comp player => find("Player").GetComponent<Player_Comp>();
    protected static Player_Comp enemy => find("Enemy").GetComponent<Player_Comp>();

    protected static string label(Button b) => b.GetComponentInChildren<Text>().text;

    /// <summary>The Enemy is alerted and its AI running, then the Player's attack ends it.</summary>
    protected static void win()
    {
        act("Attack");
        run(1);
        enemy.health = 3;
        click("Attack");
        run_until(() => enemy.health == 0);
    }
}
