using UnityEngine;

public class PirateMovement : MonoBehaviour
{
    public bool enter = true;

    private Vector3 startPos;
    private Vector3 targetPos;

    private float progress;
    // Start is called before the first frame update
    void Start()
    {
        startPos = this.gameObject.transform.position;
        targetPos = new Vector3(10, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Dividing by 8 makes the move take about 8 seconds to reach the target.
        progress += Time.deltaTime / 8;
        // Lerp clamps the factor to 1, so the object stops at the target and stays there.
        this.gameObject.transform.position = Vector3.Lerp(startPos, targetPos, progress);
    }
}
