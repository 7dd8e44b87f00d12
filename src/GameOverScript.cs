/*
 * Game-over screen logic: each frame it checks for either Enter key and, on a press, loads the
 * MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        restartScript();
    }

    private void restartScript()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            Debug.Log("launching scene to main menu");
            SceneManager.LoadScene("MainMenu");
        }
    }
}
