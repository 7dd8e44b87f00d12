using UnityEngine;

public class basicRotate : MonoBehaviour
{
    public float speed = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is in degrees per second, turning about the local y axis.
        transform.Rotate(0, Time.deltaTime * speed, 0);
    }
}
