using UnityEngine;

public class Rotate : MonoBehaviour
{
    public Vector3 rotationaxis;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame without Time.deltaTime, so turn rate depends on frame rate.
        transform.Rotate(rotationaxis*speed);
    }
}
