/*
 * Base class for the timed button actions. text_anim locks the button, counts a percentage on its
 * label, runs the subclass's do_action, waits wait_time and then hands control back to the owning
 * Player_Comp. Each use adds 0.01 to count_time, so the next run is slower, and count_time_countup
 * decays it back to the value saved in OnEnable. Coroutines are started by name so that they can
 * be stopped by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Basic_Action : MonoBehaviour
{
    public float count_time;
    public int i_gain;
    public Button button;
    public string default_button_text;
    public Player_Comp parent_comp;
    public bool action_ongoing;
    public float wait_time;
    public float orig_count_time;
    public GameObject the_calling_object;
    public float time_allow_bet_rep_act;
    public bool rep_act_coru_ong = false;

    public void stop_ongoing_coroutine()
    {
        // Stops by string name, so this only stops text_anim when it was started by name as in
        // start_coroutine. A stopped action is no longer ongoing and its cooldown starts again.
        StopCoroutine("text_anim");
        if (action_ongoing)
        {
            action_ongoing = false;
            StopCoroutine("count_time_countup");
            StartCoroutine("count_time_countup");
        }
    }
    public void start_coroutine(Button prev_button)
    {
        if (prev_button != null)
        {
            prev_button.GetComponent<Basic_Action>().stop_ongoing_coroutine();
            prev_button.GetComponent<Basic_Action>().button_default_state();
        }
        StartCoroutine("text_anim");
    }
    public IEnumerator text_anim()
    {
        StopCoroutine("count_time_countup");
        action_ongoing = true;
        button.interactable = false;
        // i_gain must be positive or this loop never ends. With i_gain 10 the label shows 0% to
        // 90% over ten waits of count_time.
        for (int i =0; i<100; i+=i_gain)
        {
            button.GetComponentInChildren<Text>().text = i + "%";
            yield return new WaitForSeconds(count_time);
        }
        count_time += 0.01f;
        button_default_state();
        do_action();
        StartCoroutine("count_time_countup");
        // action_ongoing stays true through wait_time, which keeps Basic_AI from pressing another
        // button during that span.
        yield return new WaitForSeconds(wait_time);
        action_ongoing = false;
        parent_comp.check_after_each_action();
        if (transform.root.GetComponent<Basic_AI>())
        {
            parent_comp.call_the_next_action();
        }
    }

    public IEnumerator count_time_countup()
    {
        // For example, orig_count_time 0.05 and count_time 0.08 take three steps of
        // time_allow_bet_rep_act. The clamp absorbs float drift below the original value.
        while(count_time > orig_count_time)
        {
            yield return new WaitForSeconds(time_allow_bet_rep_act);
            count_time -= 0.01f;
            if(count_time <= orig_count_time)
            {
                count_time = orig_count_time;
            }
        }

    }

    public virtual void do_action()
    {

    }

    private void button_default_state()
    {
        button.interactable = true;
        button.GetComponentInChildren<Text>().text = default_button_text;
    }

    private void action_ongoing_send()
    {

    }

    void Awake()
    {
        parent_comp = transform.root.GetComponent<Player_Comp>();  
    }

    void Start()
    {

    }
    private void OnEnable()
    {
        orig_count_time = count_time;


    }
}
