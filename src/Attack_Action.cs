/*
 * Resolves an attack by the owning Player_Comp on its target. The attacker's strength is split
 * between the target's shield and health, and the attacker is credited with one attack and one sp.
 */
using UnityEngine;
using UnityEngine.UI;

public class Attack_Action : Basic_Action
{
    public int dm_shield;
    public int dm_health;
    public float pene_val;

    public override void do_action()
    {
        int actual_damage = parent_comp.strength;
        int shields_away = parent_comp.target.shield;

        if (parent_comp.target.Comp_type == "Standard")
        {
            pene_val = 0.5f;
        }

        // The shield takes the penetration share of the damage, capped at the shield that is left.
        // For example, strength 10, shield 3 and pene_val 0.5 give 5, which is more than 3, so
        // dm_shield is 3 and dm_health is 7.
        if ((int)(pene_val * actual_damage) > shields_away)
        {
            dm_shield = shields_away;
        }
        else
        {
            dm_shield = (int)(pene_val * actual_damage);
        }

        dm_health = actual_damage - dm_shield;
        print(parent_comp.texts[0].text
            + " attacked "
            + parent_comp.target.texts[0].text
            + " for " + dm_health + " HP; shield absorbed " + dm_shield + " HP"
            );

        parent_comp.target.change_values("health", -Mathf.Abs(dm_health));
        parent_comp.target.change_values("shield", -Mathf.Abs(dm_shield));
        parent_comp.attack_count += 1;
        parent_comp.change_values("sp", 1);
    }

    void Awake()
    {
        parent_comp = transform.root.GetComponent<Player_Comp>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
