/*
 * Adds reinforce_hp to the owner's shield. This goes through change_values, so it also counts
 * toward self_buff_counting.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reinforce_Action : Basic_Action
{

    public override void do_action()
    {
        parent_comp.change_values("shield", parent_comp.reinforce_hp);
        print(parent_comp.texts[0].text
    + " reinforced their shield by " + parent_comp.reinforce_hp + " HP");


    }

    void Awake()
    {
        parent_comp = transform.root.GetComponent<Player_Comp>();
        action_ongoing = false;
    }

}
