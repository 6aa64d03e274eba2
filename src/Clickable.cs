using UnityEngine;

/// <summary>
/// Base for objects that react to a click through OnClick.
/// </summary>
public abstract class Clickable : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnMouseDown()
    {
        OnClick();
    }

    public abstract void OnClick();
}
