using UnityEngine;
using UnityEngine.SceneManagement;

public class Action_manager : MonoBehaviour
{
    /// <summary>
    /// Empty; turns are started by Player_Comp.buttoned and Basic_Action instead.
    /// </summary>
    public void start_new_action()
    {

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
