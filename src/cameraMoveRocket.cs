/*
 * Raises the camera from its start point to y = 500 while keeping x and z, and loads MainGame when
 * either Enter key is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class cameraMoveRocket : MonoBehaviour
{
    public bool enter = true;
    private Vector3 startPos;
    private Vector3 targetPos;
    private float progress;
    void Start()
    {
        startPos = this.gameObject.transform.position;
        targetPos = startPos;
        targetPos.y = 500;
    }

    void Update()
    {
        restartScript();
        // Dividing by 128 makes the climb take about 128 seconds; Lerp clamps progress, so the
        // camera stays at y = 500 after that.
        progress += Time.deltaTime/128;
        this.gameObject.transform.position = Vector3.Lerp(startPos, targetPos, progress);
    }

    private void restartScript()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            Debug.Log("launching scene to main menu");
            SceneManager.LoadScene("MainGame");
        }
    }
}
