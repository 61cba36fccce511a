/*
 * Checks the Attack split and the Enemy AI's choice directly on the fighters of scene 2, calling
 * do_action and the_next_action without stepping any frames.
 */
using Xunit;

/// <summary>The rules the jobs rest on: the Attack split and the AI's choice.</summary>
public class RuleTests : Fight
{
    [Fact]
    public void Attack_split_caps_at_the_shield_forces_half_on_Standard_and_floors_at_zero()
    {
        load(2);
        var attack = player.buttons[0].GetComponent<Attack_Action>();
        player.strength = 10;
        attack.pene_val = 0.5f;
        enemy.shield = 3;
        attack.do_action();
        // Strength 10 at 0.5 puts 5 on the shield, capped at the shield's 3, so 7 reaches health.
        Assert.Equal((3, 7), (attack.dm_shield, attack.dm_health));

        enemy.Comp_type = "Standard";
        attack.pene_val = 0.9f;
        enemy.shield = 20;
        attack.do_action();
        // A Standard target forces pene_val back to 0.5, splitting 10 into 5 and 5.
        Assert.Equal((0.5f, 5, 5), (attack.pene_val, attack.dm_shield, attack.dm_health));

        enemy.health = 4;
        enemy.shield = 2;
        attack.do_action();
        // A hit larger than both values leaves 0 and 0, not negatives.
        Assert.Equal((0, 0), (enemy.health, enemy.shield));
    }

    [Theory]
    [InlineData(0, 0, 0, Basic_AI.AI_state.attack, 0)]
    [InlineData(20, 0, 0, Basic_AI.AI_state.reinforce, 1)]
    [InlineData(0, 30, 20, Basic_AI.AI_state.mask, 3)]
    public void AI_picks_the_best_scored_action(int player_strength, int player_shield, int enemy_shield, Basic_AI.AI_state picked, int pressed)
    {
        load(2);
        var ai = enemy.GetComponent<Basic_AI>();
        // Mask is opened by hand so the SP lock can't keep it from being picked.
        enemy.buttons[3].interactable = true;
        player.strength += player_strength;
        player.shield += player_shield;
        enemy.shield += enemy_shield;
        ai.the_next_action();
        Assert.Equal(picked, ai.curr_AI_state);
        // A "0%" label shows that the picked button was pressed and began charging.
        Assert.Equal("0%", label(enemy.buttons[pressed]));
    }

    [Fact]
    public void AI_Reflux_waits_for_three_attacks_and_never_wins_while_locked_by_sp()
    {
        load(2);
        var ai = enemy.GetComponent<Basic_AI>();
        enemy.buttons[3].interactable = enemy.buttons[4].interactable = true;
        enemy.health = 300;
        enemy.attack_count = 2;
        // At attack_count 2, Reflux is picked but not pressed; at 3 it is pressed.
        ai.the_next_action();
        Assert.Equal(Basic_AI.AI_state.reflux, ai.curr_AI_state);
        Assert.Equal("Reflux", label(enemy.buttons[4]));
        enemy.attack_count = 3;
        ai.the_next_action();
        Assert.Equal("0%", label(enemy.buttons[4]));
        // Mask is open at sp 4 but Reflux is locked: its earlier score must not win.
        enemy.sp = 4;
        enemy.check_after_each_action();
        ai.the_next_action();
        Assert.NotEqual(Basic_AI.AI_state.reflux, ai.curr_AI_state);
    }
}
