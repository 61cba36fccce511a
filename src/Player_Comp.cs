/*
 * A combatant driven by its buttons. buttoned switches the running action, and change_values
 * applies clamped stat changes, refreshes and flashes the labels, and on death calls after_loss
 * here and after_win on the target. The first change to a comp that carries Basic_AI alerts it,
 * which flashes its labels and enables its AI.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_Comp : Basic_Comp
{
    public GameController g_con;
    public bool action_ongoing;
    public Button prev_button;
    public Button test_button;
    public string Comp_type;

    /// <summary>
    /// Pressing the same button again stops its running action and restarts it, since prev_button
    /// then equals button.
    /// </summary>
    public void buttoned(Button button)
    {
        if (prev_button != null)
            prev_button.GetComponent<Basic_Action>().stop_ongoing_coroutine();

        button.GetComponent<Basic_Action>().start_coroutine(prev_button);
        prev_button = button;
    }

    void Awake()
    {

    }

    /// <summary>
    /// Only a winner without Basic_AI triggers GameController.win_condition.
    /// </summary>
    public void after_win()
    {
        if (GetComponent<Basic_AI>() == null)
        {
            g_con.win_condition();
            disable_comp();
        }
    }

    public void after_loss()
    {
        g_con.loss_condition();
        disable_comp();
    }

    void Start()
    {
        // Label slots are 1 health, 2 strength, 3 shield, 4 sp and 5 the reinforce amount; slot 0
        // holds the name used in messages.
        texts[1].text = health.ToString();
        texts[2].text = strength.ToString();
        texts[3].text = shield.ToString();
        texts[5].text = "(+" + reinforce_hp.ToString() + ")";
        self_buff_counting();
    }



    public void change_values(string value_name,int hp)
    {
        if (!alerted && transform.root.GetComponent<Basic_AI>() != null)
        {
            alerted = true;
            print(texts[0].text + " is Alerted");
            StartCoroutine("comp_alerted");
        }

        switch (value_name)
        {
            case "health":
                // Results are clamped at 0. For example, health 5 with hp -8 gives 0, which runs
                // after_loss here and after_win on the target.
                if (health + hp <= 0)
                {
                    health = 0;

                }
                else
                    health += hp;

                if (health <= 0)
                {
                    print(texts[0].text + " is dead");
                    texts[0].text = texts[0].text + " is Offline";
                    after_loss();
                    target.after_win();
                    
                }
                texts[1].text = health.ToString();
                StartCoroutine(blink_for_changed_value(1, hp));
                break;
            case "shield":
                if (shield + hp <= 0)
                {
                    shield = 0;
                }

                else
                    shield += hp;
                texts[3].text = shield.ToString();
                StartCoroutine(blink_for_changed_value(3, hp));
                // Changes to shield, strength and sp, gains and losses alike, all count toward
                // self_buff_counting.
                self_buff_counting();

                break;

            case "strength":

                if (strength + hp <= 0)
                {
                    strength = 0;
                }

                else
                    strength += hp;
                texts[2].text = strength.ToString();
                StartCoroutine(blink_for_changed_value(2, hp));
                self_buff_counting();
                break;

            case "sp":


                if (sp + hp <= 0)
                {
                    sp = 0;
                }

                else
                    sp += hp;
                texts[4].text = sp.ToString();
                StartCoroutine(blink_for_changed_value(4, hp));
                self_buff_counting();
                break;


        }

    }






    void Update()
    {

    }
}
