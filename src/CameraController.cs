/*
 * Moves this object after a target at the offset it had in Start, and grows the main camera's
 * orthographic size over time on request. Awake sets Instance, so the last instance to wake is the
 * one reachable statically. With smoothing 10 at 60 fps, each frame covers about 10 × 0.016 = 0.16
 * of the remaining distance.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour
{
    public static CameraController Instance
    {
        get;
        internal set;
    }

    public GameObject followObject;

    public float smoothing = 10;

    Vector3 followOffset = Vector3.zero;
    float orthographicSize = 0;

    void Awake()
    {
        Instance = this;

        orthographicSize = Camera.main.orthographicSize;
    }

	void Start ()
    {
        if (followObject)
        {
            // The offset is taken only here, so a followObject assigned after Start keeps a zero
            // offset and the camera sits on the target.
            followOffset = transform.position - followObject.transform.position;
        }
    }

    // Update is called once per frame
    void Update ()
    {
	    if (followObject)
        {
            Vector3 position = followObject.transform.position + followOffset;

            if(smoothing == 0)
            {
                transform.position = position;
            }
            else
            {
                // Vector3.Lerp clamps t to 1, so at very low frame rates this jumps straight to
                // the target.
                transform.position = Vector3.Lerp(transform.position, position, smoothing * Time.deltaTime);
            }
        }
	}

    public void SnapToFollowPosition()
    {
        if (followObject)
        {
            transform.position = followObject.transform.position + followOffset;
        }
    }

    public void SetOrthographicSize(float size)
    {
        // Stopping by name first means only one resize coroutine runs, always toward the newest
        // size.
        StopCoroutine("UpdateOrthographicSize");

        orthographicSize = size;

        StartCoroutine("UpdateOrthographicSize");
    }

    IEnumerator UpdateOrthographicSize()
    {
        // The size only grows, by one unit per second: 5 to 8 takes about 3 seconds. A target
        // below the current size leaves the size unchanged.
        while (Camera.main.orthographicSize < orthographicSize)
        {
            Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize + Time.deltaTime, 0, orthographicSize);
            yield return null;
        }
    }
}
