using UnityEngine;

public class CameraRotation : MonoBehaviour
{
    public Transform target;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Facing the target before each sideways step makes the camera circle it at about one unit
        // per second.
        transform.LookAt(target);
        transform.Translate(Vector3.right * Time.deltaTime);
    }
}
