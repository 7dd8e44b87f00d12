using UnityEngine;

public class rocketLiftoff : MonoBehaviour
{
    public bool enter = true;
    private Vector3 startPos;
    private Vector3 targetPos;
    private float progress;
    // Start is called before the first frame update
    void Start()
    {
        startPos = this.gameObject.transform.position;
        // Keep x and z from the start position so the rocket rises straight up to y 500.
        targetPos = startPos;
        targetPos.y = 500;

    }

    // Update is called once per frame
    void Update()
    {
        // Dividing by 128 stretches the climb to about 128 seconds before Lerp clamps at the
        // target.
        progress += Time.deltaTime / 128;
        this.gameObject.transform.position = Vector3.Lerp(startPos, targetPos, progress);
        // Spins 10 degrees per second about the local z axis while rising.
        transform.Rotate(0, 0, Time.deltaTime*10);
    }
}
