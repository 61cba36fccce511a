/*
 * Adds a next_level field to GameController; its own Start, Update and level_over are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelController : GameController
{
    public int next_level;

    public void level_over()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }
}
