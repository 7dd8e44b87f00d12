/*
 * Flies a comet from the camera's position to the world origin, moving it a fixed fraction of the
 * way each frame and logging when it hits a trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class CometMovement : MonoBehaviour
{
    public bool enter = true;
    private Vector3 startPos;
    private Vector3 targetPos;
    private float progress;

    void Start()
    {

        startPos = FindObjectOfType<Camera>().GetComponent<Transform>().position;

        targetPos = new Vector3(0, 0, 0);
    }

    void Update()
    {
        // Dividing by 8 makes the trip take about 8 seconds; Lerp clamps progress above 1, so the
        // comet then stays at the origin.
        progress += Time.deltaTime / 8; 
        this.gameObject.transform.position = Vector3.Lerp(startPos, targetPos, progress);
    }


    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("ENTERED");

        if (enter)
        {
            Debug.Log("entered");
        }

    }

}
