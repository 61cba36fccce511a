using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of each build index as the scene files would, and does the input and the screen.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The colour every text starts with; colour() prints it as "green", and the tests compare
    /// against this same value.
    /// </summary>
    static readonly Color green = new Color32(0, 217, 61, 255);
    /// <summary>
    /// Names of the six stat texts, in Player_Comp.texts order, so texts[1] is Health and texts[4]
    /// is SP.
    /// </summary>
    static readonly string[] stats = { "Name", "Health", "Strength", "Shield", "SP", "Reinforce" };
    /// <summary>
    /// Button names in Player_Comp.buttons order; the switch in comp gives slot 0 Attack_Action and
    /// so on up to slot 4, Reflux_Action, matching this list.
    /// </summary>
    static readonly string[] actions = { "Attack", "Reinforce", "Scan", "Mask", "Reflux" };

    public static void install() => Engine.build_scene = build;

    /// <summary>"look" prints the screen; any other line clicks the button of that name.</summary>
    public static void type(string line)
    {
        if (line == "look")
        {
            look();
            return;
        }
        // Objects are searched in creation order, and only a clickable Button is taken. The
        // Enemy's buttons share the Player's names but have no onClick, so "Attack" reaches the
        // Player's button.
        var button = Engine.objects.Where(o => o.name == line).Select(o => o.GetComponent<Button>()).FirstOrDefault(clickable);
        if (button == null)
        {
            Console.WriteLine("No button \"" + line + "\" can be clicked now");
            return;
        }
        // A handler that throws is printed rather than passed on, so one bad click does not end
        // the host's frame loop.
        try { button.onClick(); }
        catch (Exception e) { Console.WriteLine(e); }
    }

    /// <summary>
    /// All five checks must hold; a button under an inactive parent counts as off even when its own
    /// object is active.
    /// </summary>
    static bool clickable(Button b) => b != null && b.gameObject.activeInHierarchy && b.enabled && b.interactable && b.onClick != null;

    static void look()
    {
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var text = o.GetComponent<Text>();
            if (text != null) Console.WriteLine(path(o.transform) + ": " + text.text + " (" + colour(text.color) + ")");
            var button = o.GetComponent<Button>();
            if (button != null) Console.WriteLine("[" + path(o.transform) + "] " + (clickable(button) ? "clickable" : "off"));
        }
    }

    /// <summary>
    /// Joins names from the root down; the label of the Player's Attack button prints as
    /// "Player/Attack/Text".
    /// </summary>
    static string path(Transform t) => t.parent == null ? t.gameObject.name : path(t.parent) + "/" + t.gameObject.name;

    static string colour(Color c) => c == Color.red ? "red" : c == Color.yellow ? "yellow" : c == green ? "green" : c.ToString();

    /// <summary>
    /// The parent is set before SetActive so the active check sees the hierarchy. During a build
    /// the engine sends no messages here and activates the root objects once build returns.
    /// </summary>
    static GameObject obj(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }

    static Text text(string name, GameObject parent, string value)
    {
        var t = obj(name, parent).AddComponent<Text>();
        t.text = value;
        t.color = green;
        return t;
    }

    /// <summary>
    /// Each button gets a child named "Text" that holds its label, which is what
    /// GetComponentInChildren&lt;Text&gt; and the tests read back.
    /// </summary>
    static Button button(string name, GameObject parent, Action click, bool active = true)
    {
        var o = obj(name, parent, active);
        text("Text", o, name);
        var b = o.AddComponent<Button>();
        b.onClick = click;
        return b;
    }

    /// <summary>
    /// Runs inside the engine's load while loading is set, so every field assigned here is in place
    /// before any Awake or OnEnable.
    /// </summary>
    static void build(int index)
    {
        var gc = obj("GameController").AddComponent<GameController>();
        if (index == 0)
        {
            var comp = obj("Comp").AddComponent<Comp>();
            comp.health = 10;
            comp.health_text = text("Health", comp.gameObject, "");
            comp.button = button("Attack", comp.gameObject, comp.attack);
            comp.button_text = comp.button.GetComponentInChildren<Text>();
            button("Reinforce", comp.gameObject, comp.reinforce);
            button("Play", gc.gameObject, () => gc.loadscene(1));
        }
        else if (index == 1)
        {
            var node1 = obj("Node1").AddComponent<Level_selector_manager>();
            for (int k = 1; k <= 4; k++)
            {
                // A copy is made on each pass because all lambdas share one for variable and would
                // each load scene 6; with the copy, Level1 loads 2 and Level4 loads 5.
                int level = k + 1;
                node1.Node1_subnodes[k - 1] = button("Level" + k, node1.gameObject, () => gc.loadscene(level), false).gameObject;
            }
            var easy = obj("Easy").AddComponent<Level_Selector_manager>();
            easy.Easy1 = button("Easy1", easy.gameObject, () => gc.loadscene(2), false).gameObject;
        }
        else
        {
            gc.continu = button("Continue", gc.gameObject, () => { gc.save_data(1); gc.loadscene(1); }, false).gameObject;
            button("Restart", gc.gameObject, gc.restartgame);
        }
        button("Quit", gc.gameObject, gc.exitgame);
        if (index < 2) return;
        button("Over", gc.gameObject, gc.fight_over);

        // Index 2 gives level_up 0, so the Enemy has health 100, strength 5 and personality 0;
        // index 3 gives 120, 6 and 1.
        int level_up = index - 2;
        var player = comp("Player", gc, true, 150, 6, 4, 5, "Standard", new[] { 0, 0, 0, 3, 5 });
        // Reflux stays locked for the Enemy: its AI waits for good when it picks Reflux before three attacks.
        var enemy = comp("Enemy", gc, false, 100 + 20 * level_up, 5 + level_up, 6, 4, "Armored", new[] { 0, 0, 0, 4, 99 });
        player.target = enemy;
        enemy.target = player;
        var ai = enemy.gameObject.AddComponent<Basic_AI>();
        // Disabled before activation, so the AI gets Awake but neither OnEnable nor Start until it
        // is enabled.
        ai.enabled = false;
        ai.buttons = enemy.buttons;
        ai.target = player.gameObject;
        ai.change_personality(level_up % 3);
        ai.attack_priority = 10;
        ai.reinforce_priority = 6;
        ai.mask_priority = 3;
        ai.reflux_priority = 4;
        ai.enemy_health_threshold = 20;
        ai.self_health_threshold = 15;
        ai.enemy_strength_threshold = -1;
        ai.some_positive_num = 6;
        ai.state_wait_time = 0.5f;
    }

    static Player_Comp comp(string name, GameController gc, bool keyboard, int health, int strength, int shield, int reinforce_hp, string type, int[] sp_button_active)
    {
        var c = obj(name).AddComponent<Player_Comp>();
        c.g_con = gc;
        c.health = health;
        c.strength = strength;
        c.shield = shield;
        c.reinforce_hp = reinforce_hp;
        c.Comp_type = type;
        c.sp_button_active = sp_button_active;
        c.time_after_alert = 1.2f;
        c.self_buffing_before_enemy_alerted = 3;
        for (int i = 0; i < 6; i++) c.texts[i] = text(stats[i], c.gameObject, i == 0 ? name : "0");
        for (int i = 0; i < 5; i++)
        {
            // Created with no listener; only the keyboard comp gets one, so the AI's buttons can't
            // be clicked by typing.
            var b = c.buttons[i] = button(actions[i], c.gameObject, null);
            if (keyboard) b.onClick = () => c.buttoned(b);
            Basic_Action a = i switch
            {
                0 => b.gameObject.AddComponent<Attack_Action>(),
                1 => b.gameObject.AddComponent<Reinforce_Action>(),
                2 => b.gameObject.AddComponent<Scan_Action>(),
                3 => b.gameObject.AddComponent<Mask_Action>(),
                _ => b.gameObject.AddComponent<Reflux_Action>(),
            };
            a.button = b;
            a.default_button_text = actions[i];
            a.count_time = 0.05f;
            a.i_gain = 10;
            a.wait_time = keyboard ? 0.2f : 0.8f;
            a.time_allow_bet_rep_act = 1;
            if (a is Attack_Action attack) attack.pene_val = 0.3f;
        }
        c.prev_button = c.buttons[0];
        // Called once here, before any frame; the tests call it again after changing sp or a
        // button slot, so the comp rechecks them.
        c.check_after_each_action();
        return c;
    }
}
