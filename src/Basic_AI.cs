/*
 * Drives a computer-controlled Player_Comp by scoring its five actions and pressing the best
 * button. the_next_action reads its own stats and its target's, fills curr_action, picks the
 * highest score and calls Player_Comp.buttoned. When that action finishes, Basic_Action.text_anim
 * calls back through Basic_Comp.call_the_next_action, which keeps the loop going while the
 * target's health stays above 0. Enabling the component starts the loop again through OnEnable,
 * and this includes the re-enable at the end of Basic_Comp.comp_alerted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Basic_AI : MonoBehaviour
{
    public Button[] buttons = new Button[5];
    public GameObject target;

    public float state_wait_time;
    public int lol_so_random;
    public int some_positive_num;

    public int enemy_health_threshold;
    public int attack_priority;

    public int reinforce_priority;
    public int reflux_priority;
    public int self_health_threshold;

    public int mask_priority;
    public int enemy_strength_threshold;

    public Player_Comp self_comp;
    public Player_Comp target_comp;
    Reinforce_Action reinforce_script;

    private int initial_health;
    private int initial_shield;
    private int initial_strength;

    public AI_state curr_AI_state;

    public int[,] personalities = new int[,]  { { 7, 12, 6 },
                                                { 13, 6, 6 },
                                                { 6 , 4 , 5},
                                                { 10, 6, 5 } ,
                                                { 5, 14, 4} };

    public int[] curr_personality = new int[5];
    public int[] curr_action = new int[5];

    public enum AI_state
    {
        idle,
        reinforce,
        attack,
        scan,
        mask,
        reflux
    }

    public enum AI_sub_state_defense
    {
        reinforce,
        mask
    }
    public enum AI_sub_state_offense
    {
        attack,
        scan,
        reflux
    }

    struct curr_state
    {
        int value;
    }

    /// <summary>
    /// personality picks a column, so it must be 0, 1 or 2; each of the five rows gives one entry
    /// of curr_personality.
    /// </summary>
    public void change_personality(int personality)
    {
        for (int i = 0; i < 5; i++)
        {
            curr_personality[i] = personalities[i, personality];
        }
    }

    void Awake()
    {
        self_comp = gameObject.GetComponent<Player_Comp>();
        target_comp = target.GetComponent<Player_Comp>();
    }


    void OnEnable()
    {
        if (target_comp != null || self_comp != null)
        {
            the_next_action();
        }
    }

    void OnDisable()
    {

    }

    /// <summary>
    /// The state set here never lasts, because the_next_action always assigns curr_AI_state from
    /// the winning index before acting on it. A string that matches no case leaves the state
    /// unchanged.
    /// </summary>
    IEnumerator alert_change_state(string change_to)
    {
        print(gameObject.name + " is changing AI state");
        yield return new WaitForSeconds(state_wait_time);
        switch (change_to)
        {
            case "reinforce":
                curr_AI_state = AI_state.reinforce;
                break;

            case "attack":
                curr_AI_state = AI_state.attack;
                break;

            case "mask":
                curr_AI_state = AI_state.mask;
                break;

            case "scan":
                curr_AI_state = AI_state.scan;
                break;
            case "reflux":
                curr_AI_state = AI_state.reflux;
                break;
            case "idle":
                curr_AI_state = AI_state.idle;
                break;
        }
        the_next_action();
    }

    public void the_next_action()
    {
        print(self_comp.texts[0].text + " is starting new action ");

        // The attack score is a base priority, plus a bonus that grows as the target's health
        // falls below enemy_health_threshold, plus how far this strength exceeds the target's
        // shield. For example, threshold 10, target health 6, weight 7, strength 5 and shield 2
        // add (int)12.04 + (int)6.93 = 12 + 6. Casts truncate toward zero, and negative gaps lower
        // the score.
        if (target_comp.health < enemy_health_threshold)
        {
            curr_action[0] = attack_priority + (int)((enemy_health_threshold - target_comp.health) * curr_personality[0] * 0.43f) + (int)((self_comp.strength - target_comp.shield) * curr_personality[0] * 0.33f);
        }
        else
        {
            curr_action[0] = attack_priority + (int)((self_comp.strength - target_comp.shield) * curr_personality[0] * 0.33f);
        }

        // The reflux score rises with the target's shield over this strength and with a health
        // lead. In this class enemy_strength_threshold is set only here, so the mask score below
        // may read a value from an earlier call.
        if (buttons[4].interactable)
        {
            curr_action[4] = reflux_priority + (target_comp.shield - self_comp.strength) + (self_comp.health - target_comp.health);
            enemy_strength_threshold = target_comp.strength - (int)(self_comp.shield * 0.33f) - self_comp.health;
        }

        if (buttons[3].interactable)
        {

            // A non-negative threshold means the target's strength exceeds a third of this shield
            // plus this health, and that earns the larger mask score.
            if (enemy_strength_threshold >= 0)
            {
                curr_action[2] = mask_priority + curr_personality[3] + some_positive_num;
            }
            else
            {
                curr_action[2] = mask_priority + (int)((some_positive_num - Mathf.Abs(enemy_strength_threshold)) * 0.23f);
            }
        }
        else
        {
            curr_action[4] = 0;
            curr_action[2] = 0;
        }

        // The reinforce score mirrors the attack score. It uses this health against
        // self_health_threshold and the target's strength against this shield.
        if (self_comp.health < self_health_threshold)
        {
            curr_action[1] = reinforce_priority + (int)((self_health_threshold - self_comp.health) * curr_personality[1] * 0.33f) + (int)((target_comp.strength - self_comp.shield) * curr_personality[1] * 0.33f);
        }
        else
        {
            curr_action[1] = reinforce_priority + (int)((target_comp.strength - self_comp.shield) * curr_personality[1] * 0.33f);
        }

        // Buttons that are not interactable (e.g. locked by sp) get score 0 so they can never win
        // the selection, stale scores included.
        for (int i = 0; i < 5; i++)
        {
            if (!buttons[i].interactable)
            {
                curr_action[i] = 0;
            }
        }
        // The strict comparison starts from max 0, so ties keep the lowest index. If no score is
        // above 0, index stays 0, which selects attack.
        int index = 0;
        int max = 0;
        for (int i = 0; i < 5; i++)
        {
            if (max < curr_action[i])
            {
                max = curr_action[i];
                index = i;
            }
        }

        // Score slots 2 and 3 map to the mask and scan states, which press buttons[3] and
        // buttons[2].
        switch (index)
        {
            case 0:
                curr_AI_state = AI_state.attack;
                break;

            case 1:
                curr_AI_state = AI_state.reinforce;
                break;

            case 2:
                curr_AI_state = AI_state.mask;
                break;

            case 3:
                curr_AI_state = AI_state.scan;
                break;

            case 4:
                curr_AI_state = AI_state.reflux;
                break;
        }

        switch (curr_AI_state)
        {
            case AI_state.idle:
                break;

            // Each branch presses its button only when the action on prev_button is not ongoing,
            // so prev_button must be set before the first decision.
            case AI_state.reinforce:

                if (!self_comp.prev_button.GetComponent<Basic_Action>().action_ongoing)
                    self_comp.buttoned(buttons[1]);
                break;

            case AI_state.attack:

                if (!self_comp.prev_button.GetComponent<Basic_Action>().action_ongoing)
                    self_comp.buttoned(buttons[0]);
                break;

            case AI_state.mask:
                if (!self_comp.prev_button.GetComponent<Basic_Action>().action_ongoing)
                    self_comp.buttoned(buttons[3]);
                break;

            case AI_state.scan:

                if (!self_comp.prev_button.GetComponent<Basic_Action>().action_ongoing)
                    self_comp.buttoned(buttons[2]);
                break;

            case AI_state.reflux:

                // Reflux also needs attack_count of 3 or more. Attack_Action adds 1 per attack,
                // and Mask_Action and Reflux_Action each take 3 away.
                if (self_comp.attack_count >= 3 && !self_comp.prev_button.GetComponent<Basic_Action>().action_ongoing)
                    self_comp.buttoned(buttons[4]);
                break;

        }
    }

    public IEnumerator WaitingAfterAction()
    {
        yield return new WaitForSeconds(state_wait_time);
    }

    void Update()
    {

    }
}
