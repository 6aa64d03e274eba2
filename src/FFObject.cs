using UnityEngine;

public class FFObject : MonoBehaviour
{
    public bool ignoreSceneParent = false;
    public string parentName = string.Empty;

    /// <summary>
    /// Awake runs before Start, so spawned objects are renamed and grouped before other scripts
    /// look them up.
    /// </summary>
    void Awake()
    {
        // Remove any '(Clone)' part of the name string
        name = name.Replace("(Clone)", string.Empty);

        if (!string.IsNullOrEmpty(parentName))
        {
            // Objects with a scene parent keep it unless ignoreSceneParent is set.
            if (!transform.parent || ignoreSceneParent)
            {
                GameObject parentObject = GameObject.Find(parentName);

                if (!parentObject)
                {
                    parentObject = new GameObject(parentName);
                }

                transform.SetParent(parentObject.transform);
                // Resets scale, which SetParent would otherwise adjust to keep the world size
                // under a scaled parent.
                transform.localScale = Vector3.one;
            }
        }
    }

    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {

    }
}
