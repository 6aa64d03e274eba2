// Does the host's part: builds the scene, runs frames and passes on presses and typing.
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    public static void Main(string[] args)
    {
        Transform player = Add<PlayerHuman>("Player").transform;
        Camera camera = Add<Camera>("Main Camera");
        CameraController controller = camera.gameObject.AddComponent<CameraController>();
        controller.followObject = player.gameObject;
        Add<Billboard>("Sign");
        GameObject coinTemplate = new GameObject("Coin");
        coinTemplate.SetActive(false);
        coinTemplate.AddComponent<Collider>();
        coinTemplate.AddComponent<Coin>();
        coinTemplate.AddComponent<FFObject>().parentName = "Coins";
        GameObject coin = (GameObject)Object.Instantiate(coinTemplate);
        Object.Instantiate(coinTemplate);
        Health barrel = Add<Health>("Barrel");
        barrel.gameObject.layer = 8;
        barrel.gameObject.AddComponent<Collider>().transform.position = new Vector3(2, 0, 0);
        WaterBase water = Add<WaterBase>("Water");
        water.gameObject.AddComponent<PlanarReflection>();
        Add<WaterTile>("Water Tile", water.transform);
        FeedbackUI feedback = Add<FeedbackUI>("Feedback");
        feedback.OnBackClicked();
        feedback.comments = feedback.gameObject.AddComponent<InputField>();
        feedback.sendButton = Add<Button>("Send", feedback.transform);
        Text label = Add<Text>("Label", feedback.sendButton.transform);
        feedback.test = true;
        feedback.FeedbackServerUrl = args.Length > 0 ? args[0] : feedback.FeedbackServerUrl;
        Analytics analytics = Analytics.Instance;
        Play(0.1f);

        player.position = new Vector3(3, 0, 0);
        controller.SetOrthographicSize(7);
        Play(2.5f);
        Debug.Log("Camera at " + camera.transform.position + ", size " + camera.orthographicSize);
        coin.SendMessage("OnMouseDown");
        Add<Explosion>("Explosion").hitMask = 1 << 8;
        Play(0.1f);
        Debug.Log("Gold " + PlayerData.Instance.gold + ", conquest gold " + PlayerHuman.Instance.ConquestGold + ", coin left: " + (bool)coin + ", barrel health " + barrel.health);
        analytics.CustomEvent("exampleDone", new() { { "gold", PlayerData.Instance.gold } });
        feedback.OnToggleClicked();
        feedback.OnSendClicked();
        feedback.comments.text = "Fun & fast!";
        feedback.OnSendClicked();
        Debug.Log("Button reads " + label.text);
        Play(0.1f);
        Debug.Log("Button reads " + label.text);
        Play(1.1f);
        Debug.Log("Feedback open: " + feedback.gameObject.activeSelf);
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject made = new GameObject(name);
        if (parent)
        {
            made.transform.SetParent(parent);
        }
        return made.AddComponent<T>();
    }

    static void Play(float seconds)
    {
        for (float time = 0; time < seconds; time += 0.1f)
        {
            Engine.Frame(0.1f);
        }
    }
}
