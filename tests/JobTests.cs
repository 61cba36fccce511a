/*
 * Drives each behaviour of the game through the example's scenes. load builds a scene, click types
 * a button name as the host would, and run or run_until step 0.02 s frames before the tests check
 * stats, labels, colours and the log. Scenes 2 and 3 hold a fight, scene 1 the level select and
 * scene 0 the prototype comp. Fight's constructor resets the saved prefs, the unlocked count and
 * quit before each test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, from attacking to the prototype comp.</summary>
public class JobTests : Fight
{
    static readonly Color green = new Color32(0, 217, 61, 255);

    [Fact]
    public void Attack_charges_then_hits_the_target()
    {
        load(2);
        click("Attack");
        run(0.2f);
        // Mid-charge, the button label shows a percentage instead of its name.
        Assert.EndsWith("%", label(player.buttons[0]));
        run(0.5f);
        Assert.Equal("Attack", label(player.buttons[0]));
        // Player strength 6 against the Armored Enemy sends 5 to health (100 → 95) and 1 to the
        // shield (6 → 5); attack_count and sp each rise to 1.
        Assert.Equal((95, 5), (enemy.health, enemy.shield));
        Assert.Equal((1, 1), (player.attack_count, player.sp));
        Assert.Contains("Player attacked Enemy for 5 HP; shield absorbed 1 HP", log.ToString());
    }

    [Fact]
    public void Reinforce_adds_reinforce_hp_to_the_shield()
    {
        load(2);
        act("Reinforce");
        Assert.Equal(9, player.shield);
        Assert.Contains("Player reinforced their shield by 5 HP", log.ToString());
    }

    [Fact]
    public void Scan_only_charges_and_cools_down()
    {
        load(2);
        act("Scan");
        Assert.Equal("Scan", label(player.buttons[2]));
        // count_time starts at 0.05, and one use slows it to 0.06.
        Assert.Equal(0.06f, player.buttons[2].GetComponent<Basic_Action>().count_time, 3);
        Assert.Equal((150, 6, 4, 0), (player.health, player.strength, player.shield, player.sp));
        Assert.Equal((100, 5, 6), (enemy.health, enemy.strength, enemy.shield));
    }

    [Fact]
    public void Mask_weakens_the_target_down_to_zero()
    {
        load(2);
        // Mask is locked by SP at the start, so the test opens it by hand.
        player.buttons[3].interactable = true;
        act("Mask");
        // Enemy strength 5 drops by 3 to 2, and attack_count goes from 0 to -3; a second Mask then
        // stops at 0.
        Assert.Equal((2, -3), (enemy.strength, player.attack_count));
        player.buttons[3].interactable = true;
        act("Mask");
        Assert.Equal(0, enemy.strength);
    }

    [Fact]
    public void Reflux_moves_half_the_shield_into_strength()
    {
        load(2);
        player.shield = 9;
        player.buttons[4].interactable = true;
        act("Reflux");
        // A shield of 9 keeps 5 and gives 4 to strength (6 → 10), and attack_count again drops by
        // 3.
        Assert.Equal((10, 5, -3), (player.strength, player.shield, player.attack_count));
    }

    [Fact]
    public void Charge_slows_each_use_cools_back_and_a_new_press_cancels_the_old()
    {
        load(2);
        var attack = player.buttons[0].GetComponent<Basic_Action>();
        act("Attack");
        Assert.Equal(0.06f, attack.count_time, 3);
        run(2);
        // After 2 s idle, the slowed charge is back at its starting time.
        Assert.Equal(attack.orig_count_time, attack.count_time);
        click("Attack");
        run(0.2f);
        // Pressing Reinforce 0.2 s into the Attack charge cancels it: the label and interactable
        // come back at once, and attack_count stays at the 1 from the earlier finished attack.
        click("Reinforce");
        Assert.Equal("Attack", label(player.buttons[0]));
        Assert.True(player.buttons[0].interactable);
        run(0.8f);
        Assert.Equal(1, player.attack_count);
        Assert.Contains("Player reinforced", log.ToString());
    }

    [Fact]
    public void Stats_show_on_screen_and_blink_when_they_change()
    {
        load(2);
        Assert.Equal(new[] { "Player", "150", "6", "4", "0", "(+5)" }, player.texts.Select(t => t.text));
        click("Attack");
        run_until(() => enemy.health < 100);
        // A hit turns the Enemy's Health text red and the Player's gained SP yellow; 0.25 s later
        // the SP text is green again.
        Assert.Equal(Color.red, enemy.texts[1].color);
        Assert.Equal(Color.yellow, player.texts[4].color);
        Assert.Equal("1", player.texts[4].text);
        run(0.25f);
        Assert.Equal(green, player.texts[4].color);
    }

    [Fact]
    public void First_hit_alerts_the_enemy_once_then_its_AI_starts()
    {
        load(2);
        click("Attack");
        run_until(() => enemy.alerted);
        // The Enemy is alerted but still waiting: its name turns red within 0.3 s, and the AI is
        // enabled by 1.3 s, after time_after_alert of 1.2.
        Assert.False(enemy.GetComponent<Basic_AI>().enabled);
        run(0.3f);
        Assert.Equal(Color.red, enemy.texts[0].color);
        run(1.0f);
        Assert.True(enemy.GetComponent<Basic_AI>().enabled);
        act("Attack");
        // A second hit, made while the AI is running, does not log the alert again.
        Assert.Single(Regex.Matches(log.ToString(), "Enemy is Alerted"));
        Assert.Contains("Enemy is starting new action", log.ToString());
    }

    [Fact]
    public void Self_buffs_alert_an_idle_enemy()
    {
        load(2);
        // Three self buffs match self_buffing_before_enemy_alerted as set in Scenes.
        for (int i = 0; i < 3; i++)
        {
            act("Reinforce");
        }
        Assert.Contains("target will be alerted", log.ToString());
        Assert.True(enemy.alerted);
    }

    [Fact]
    public void AI_acts_and_decides_again_after_each_action()
    {
        load(2);
        click("Attack");
        run(6);
        Assert.True(Regex.Matches(log.ToString(), "Enemy is starting new action").Count >= 3);
        Assert.Matches("Enemy (attacked|reinforced)", log.ToString());
    }

    [Fact]
    public void SP_unlocks_Mask_after_three_attacks()
    {
        load(2);
        var mask = player.buttons[3];
        act("Attack");
        act("Attack");
        Assert.False(mask.interactable);
        act("Attack");
        // Three attacks give sp 3, the Player's unlock level for Mask; Reflux needs 5.
        Assert.Equal(3, player.sp);
        Assert.True(mask.interactable);
        Assert.False(player.buttons[4].interactable);
        // A comp with fewer than five actions has empty slots.
        player.buttons[4] = null;
        player.check_after_each_action();
        Assert.True(mask.interactable);
    }

    [Fact]
    public void Player_win_disables_both_and_shows_Continue()
    {
        load(2);
        win();
        run(2);
        Assert.Equal("Enemy is Offline", enemy.texts[0].text);
        Assert.All(new[] { player, enemy }, c => Assert.Equal(Color.red, c.texts[0].color));
        Assert.All(player.buttons.Concat(enemy.buttons), b => Assert.False(b.interactable));
        Assert.False(enemy.GetComponent<Basic_AI>().enabled);
        Assert.True(find("Continue").activeSelf);
        // Winning scene 2 sets the unlocked count to 1.
        Assert.Equal(1, GameController.node1_subnode_unlocked);
    }

    [Fact]
    public void Enemy_win_shows_no_Continue()
    {
        // Scene 3's stronger Enemy, with the Player's health cut to 1, makes the Enemy win.
        load(3);
        click("Attack");
        run(1.5f);
        player.health = 1;
        run_until(() => player.health == 0);
        Assert.Equal("Player is Offline", player.texts[0].text);
        Assert.False(find("Continue").activeSelf);
        Assert.Equal(0, GameController.node1_subnode_unlocked);
    }

    [Fact]
    public void Level_select_shows_unlocked_subnodes_and_Easy1_once_saved()
    {
        GameController.node1_subnode_unlocked = 2;
        load(1);
        // With 2 unlocked, Level1 to Level3 show and Level4 stays hidden; Easy1 shows only once
        // node_modifier is saved as 1.
        Assert.Equal(new[] { true, true, true, false }, new[] { "Level1", "Level2", "Level3", "Level4" }.Select(n => find(n).activeSelf));
        Assert.False(find("Easy1").activeSelf);
        PlayerPrefs.SetInt("node_modifier", 1);
        load(1);
        Assert.True(find("Easy1").activeSelf);
    }

    [Fact]
    public void Continue_saves_progress_and_opens_the_next_level()
    {
        load(3);
        win();
        click("Continue");
        Engine.Frame(0);
        Assert.Equal(1, PlayerPrefs.GetInt("node_modifier", 0));
        Assert.True(find("Level3").activeSelf);
        Assert.True(find("Easy1").activeSelf);
    }

    [Fact]
    public void Scene_control_loads_restarts_ends_the_fight_and_quits()
    {
        load(0);
        click("Play");
        Engine.Frame(0);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        click("Level1");
        Engine.Frame(0);
        act("Attack");
        click("Restart");
        Engine.Frame(0);
        // Restart reloads scene 2 with new fighters: Enemy health is back to 100 and Player sp
        // back to 0.
        Assert.Equal((2, 100, 0), (SceneManager.GetActiveScene().buildIndex, enemy.health, player.sp));
        click("Over");
        Assert.Contains("Fight Over", log.ToString());
        // Over disables Restart's Button, so typing "Restart" now finds nothing to click.
        Assert.False(find("Restart").GetComponent<Button>().enabled);
        click("Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Prototype_comp_counts_to_100_then_gains_health()
    {
        load(0);
        click("Attack");
        // 100 frames of 0.02 s bring the prototype's count to 100%; the next frame ends the action
        // and raises health from 10 to 12.
        for (int i = 0; i < 100; i++) Engine.Frame(0.02f);
        Assert.Equal("100%", find("Comp").GetComponent<Comp>().button_text.text);
        Engine.Frame(0.02f);
        Assert.Equal("Attack", find("Comp").GetComponent<Comp>().button_text.text);
        Assert.Equal("Health = 12", find("Health").GetComponent<Text>().text);
    }
}
