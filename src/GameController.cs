/*
 * Handles the end of a fight and the scene flow. win_condition shows the continue object and
 * stores buildIndex - 1 in the static node1_subnode_unlocked, which stays set across scene loads
 * and is read by Level_selector_manager. For example, a win in build index 3 unlocks subnodes 0 to
 * 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameController : MonoBehaviour
{
    public GameObject continu;
    public static int node1_subnode_unlocked = 0;

    public void fight_over()
    {
        print("Fight Over");
        // Disables the Button component of the first Button found on this object or its children;
        // the button's object stays active.
        GetComponentInChildren<Button>().enabled = false;
    }

    public void exitgame()
    {
        print("Quitting Game");

        Application.Quit();
    }

    public void enable_continue_button()
    {
        continu.SetActive(true);
    }
    public void win_condition()
    {
        enable_continue_button();
        node1_subnode_unlocked = SceneManager.GetActiveScene().buildIndex - 1;
    }
    public void loss_condition()
    {

    }

    public void restartgame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void loadscene(int build_index)
    {
        print("Loading Scene " + build_index);
        SceneManager.LoadScene(build_index, LoadSceneMode.Single);

    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void save_data(int node_modifier)
    {
        PlayerPrefs.SetInt("node_modifier", node_modifier);
    }
}
