using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Either Enter key starts the game; the scene named "MainGame" must be in the build
        // settings or loading fails.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            Debug.Log("launching main game");
            SceneManager.LoadScene("MainGame");
        }
    }
}
