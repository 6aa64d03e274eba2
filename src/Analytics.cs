/*
 * Keeps one persistent object that forwards named events with key/value data to Unity Analytics
 * and can show diagnostics on screen. Instance loads and instantiates the "Analytics" prefab from
 * Resources when no instance is registered. The new copy's Awake records itself and survives scene
 * loads, while any later copy destroys itself. On Start it starts the SDK and sends a
 * "platformInfo" event with the page URL and platform. Each CustomEvent call stores its result in
 * lastResult, which the log and the debug overlay show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class Analytics : MonoBehaviour
{
    private bool debug = false;
    AnalyticsResult lastResult = AnalyticsResult.AnalyticsDisabled;
    public static Analytics Instance
    {
        get
        {
            if (instance == null)
            {
                // The getter does not store the new component; the spawned copy's Awake sets
                // instance, so later calls return it without loading the prefab again.
                GameObject analyticsGO = Instantiate(Resources.Load("Analytics")) as GameObject;
                return analyticsGO.GetComponent<Analytics>();
            }
            return instance;
        }
    }
    private static Analytics instance = null;

    void Awake()
    {
        if(instance != null)
        {
            // A second copy, such as one placed in a scene after the first was registered, removes
            // its whole GameObject, and the return keeps it from replacing instance.
            Destroy(gameObject);
            return;
        }

        instance = this;

        DontDestroyOnLoad(gameObject);
    }

  // Use this for initialization
    void Start ()
    {
        Debug.Log("Starting Unity Analytics...");
        lastResult = UnityAnalytics.StartSDK("YOUR_UNITY_ANALYTICS_PROJECT_ID");
        CustomEvent("platformInfo", new Dictionary<string, object>
        {
            { "url", Application.absoluteURL},
            { "platform", Application.platform},
        });
        Debug.Log(lastResult.ToString());
    }

    // Update is called once per frame
    void Update ()
    {
    }

    public void CustomEvent(string eventName, Dictionary<string, object> analytics)
    {
        GA.API.Design.NewEvent(eventName);
        // lastResult is overwritten on every call, so the overlay only ever shows the outcome of
        // the most recent event.
        lastResult = UnityAnalytics.CustomEvent(eventName, analytics);
        Debug.Log("UnityAnalytics result=" + lastResult);
    }

    void OnGUI()
    {
        if (debug)
        {
            if (!string.IsNullOrEmpty(Application.persistentDataPath))
            {
                GUILayout.Label(Application.persistentDataPath);
            }
            else if(Application.persistentDataPath == string.Empty)
            {
                GUILayout.Label("EMPTY");
            }
            else if(Application.persistentDataPath == null)
            {
                GUILayout.Label("NULL");
            }
            else
            {
                GUILayout.Label("???");
            }
            GUILayout.Label(lastResult.ToString());
            // PlayerPrefs.GetString returns an empty string when the key has never been written.
            GUILayout.Label("User ID="+PlayerPrefs.GetString("UNITY_ANALYTICS_GUID_KEY"));
        }
    }

    void OnApplicationQuit ()
    {
    }
}
