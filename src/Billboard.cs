using UnityEngine;

public class Billboard : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void LateUpdate()
    {
        // Runs after all movement so the sprite faces along the camera's view direction in the
        // same frame.
        transform.forward = Camera.main.transform.forward;
    }
}
