/*
 * Holds a combatant's stats, its five action buttons and its six labels. sp gates the buttons
 * through sp_button_active, and disable_comp shuts down a defeated combatant. comp_alerted and
 * blink_for_changed_value flash labels, and self_buff_counting alerts an AI-driven target after
 * enough changes to this combatant's own stats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Basic_Comp : MonoBehaviour
{
    public int health;
    public int shield;
    public int strength;
    public int reinforce_hp;
    public int scan_hp;
    public int sp;
    public int attack_count;
    public int reinforce_count;
    public bool alerted = false;
    public float time_after_alert;
    public int self_buffing_before_enemy_alerted;
    public int self_buff_count;
    public int[] sp_button_active = new int[5];

    public Button[] buttons = new Button[5];
    public Text[] texts = new Text[6];

    public Player_Comp target;
    public GameObject AfterDisable;

    public void check_after_each_action()        //if min requirement of any button is satisfied, make that button interactable
    {

        // Each button is unlocked while sp meets its own threshold in sp_button_active; null slots
        // are skipped as in disable_comp.
        for (int i = 0; i < 5; i++)
        {
            if (buttons[i] == null) continue;
            if (sp >= sp_button_active[i])
                buttons[i].interactable = true;
            else buttons[i].interactable = false;
        }

    }

    /// <summary>
    /// Continues an AI loop only while the target still has health; for a comp without Basic_AI
    /// this does nothing.
    /// </summary>
    public void call_the_next_action()
    {
        if (target.health > 0)
        {
            Basic_AI next_ai = GetComponent<Basic_AI>();
            if (next_ai != null)
            {
                next_ai.the_next_action();

            }
        }
    }

    public void disable_comp()
    {
        // All six labels turn red here, unlike comp_alerted, which flashes only the first five.
        for (int i = 0; i < 6; i++)
        {
            texts[i].color = Color.red;
        }
        for (int i = 0; i < 5; i++)
        {
            if (buttons[i] != null)
            {
                buttons[i].GetComponent<Basic_Action>().stop_ongoing_coroutine();
                buttons[i].interactable = false;
            }
        }

        print(gameObject.name + " is disabled");
        if (gameObject.GetComponent<Basic_AI>())
        {
            gameObject.GetComponent<Basic_AI>().enabled = false;
        }

    }

    /// <summary>
    /// Three red-and-green flashes, each lasting time_after_alert / 3, take time_after_alert in
    /// total. Then the root's Basic_AI is enabled, and its OnEnable starts the decision loop, so
    /// the root must carry a Basic_AI.
    /// </summary>
    IEnumerator comp_alerted()
    {

        alerted = true;
        for (int j = 0; j < 3; j++)
        {
            yield return new WaitForSeconds(time_after_alert / 6);

            for (int i = 0; i < 5; i++)
            {
                texts[i].color = Color.red;
            }
            yield return new WaitForSeconds(time_after_alert / 6);
            for (int i = 0; i < 5; i++)
            {
                texts[i].color = new Color32(0, 217, 61, 255);
            }
        }
        if (!transform.root.GetComponent<Basic_AI>().enabled)
        {
            transform.root.GetComponent<Basic_AI>().enabled = true;
        }
    }

    /// <summary>
    /// A negative change flashes red and a zero or positive one flashes yellow, for
    /// time_after_alert / 6, before the label returns to green.
    /// </summary>
    public IEnumerator blink_for_changed_value(int texts_i, int hp)
    {
        if (hp < 0)
        {
            texts[texts_i].color = Color.red;
        }
        else
        {
            texts[texts_i].color = Color.yellow;
        }
            
        yield return new WaitForSeconds(time_after_alert / 6);
        texts[texts_i].color = new Color32(0, 217, 61, 255);
    }

    public void self_buff_counting()
    {

        // With a threshold of 3, the first three calls count up to 3, and the fourth alerts the
        // target and resets the count. If the target is already alerted or has no Basic_AI, the
        // count stays at the threshold.
        if (self_buff_count >= self_buffing_before_enemy_alerted)
        {
            if (!target.alerted && target.GetComponent<Basic_AI>() != null)
            {
                print("target will be alerted");
                // Starting the coroutine by name on target lets the private comp_alerted run on
                // that other object.
                target.StartCoroutine("comp_alerted");
                self_buff_count = 0;
            }
        }
        else
        {
            self_buff_count++;
        }




    }



    void Awake()
    {



    }
    void Start()
    {

    }

}
