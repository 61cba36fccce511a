/*
 * A standalone combatant that shows its health and runs a percentage animation on its button. When
 * the animation ends, health goes up by 2 and the button is restored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Comp : MonoBehaviour
{
    public int health;

    public Text button_text;
    public Text health_text;

    public Button button;

    public GameObject target;
    public string default_attack_text = "Attack";

    void Awake()
    {
        
    }
    void Start()
    {
        display_health();
    }
    IEnumerator text_anim(float wait_time , int i_gain)
    {

        button.interactable = false;
        // With i_gain 1 the label runs from 0% through 100% in 101 steps; i_gain must be positive
        // for the loop to end.
        for (int i = 0; i<= 100; i+=i_gain)
        {
            button_text.text = i + "%";
            yield return new WaitForSeconds(wait_time);
        }
        increase_health(2);
        button_default_state();
    }

    private void button_action()
    {

        
    }

    private void button_default_state()
    {
        button.interactable = true;
        button_text.text = default_attack_text;
    }
    private void display_health()
    {
        health_text.text = "Health = " + health;
    }
    private void increase_health(int hp)
    {
        health += hp;
        display_health();
    }

    private void decrease_health(int hp)
    {
        health -= hp;
        display_health();
    }

    public void reinforce()
    {
        StartCoroutine(text_anim(0f , 1));
    }
    /// <summary>
    /// Runs the same animation as reinforce, so it also adds 2 health.
    /// </summary>
    public void attack()
    {
        StartCoroutine(text_anim(0f, 1));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
