/*
 * Orbits the camera around the target about the world y axis. While the right mouse button is
 * held, horizontal mouse movement sets the speed, and that speed stays in effect after the button
 * is released.
 */
using UnityEngine;
using UnityEngine.UI;

public class cameraMove : MonoBehaviour
{
    public GameObject target;
    public float direction;

    public float speedMod = 2.0f;

    private Vector3 point;

    void Start()
    {
        point = target.transform.position;
        transform.LookAt(point);
    }

    void Update()
    {
        if (Input.GetMouseButton(1))
        {
            direction = Input.GetAxis("Mouse X");
        }
        transform.RotateAround(target.transform.position, new Vector3(0.0f, 1.0f, 0.0f), direction * Time.deltaTime * speedMod);
    }
}
