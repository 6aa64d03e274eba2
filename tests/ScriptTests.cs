using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using UnityEngine.UI;
using Xunit;

public class ScriptTests
{
    class Shot : Cooldown
    {
        public void Fire()
        {
            DoCooldown();
        }
    }

    public ScriptTests()
    {
        Engine.LoadScene();
    }

    static T Make<T>(float x = 0, int layer = 0) where T : Component, new()
    {
        GameObject made = new GameObject(typeof(T).Name);
        made.layer = layer;
        made.transform.position = new Vector3(x, 0, 0);
        made.AddComponent<Collider>();
        return made.AddComponent<T>();
    }

    [Fact]
    public void AnalyticsIsOneInstanceThatStartsAndSendsEvents()
    {
        Analytics analytics = Analytics.Instance;
        GameObject copy = (GameObject)Object.Instantiate(analytics.gameObject);
        Engine.Frame(0.1f);
        Engine.LoadScene();
        Assert.False(copy);
        Assert.True(analytics);
        Assert.Same(analytics, Analytics.Instance);
        Assert.Contains("platformInfo: [url, ], [platform, " + Application.platform + "]", UnityAnalytics.events);
        analytics.CustomEvent("won", new() { { "gold", 3 } });
        Assert.Equal("won", GA.API.Design.events[^1]);
        Assert.Equal("won: [gold, 3]", UnityAnalytics.events[^1]);
    }

    [Fact]
    public void CameraFollowsAtItsOffsetAndOnlyZoomsOut()
    {
        Transform player = Make<PlayerHuman>().transform;
        Camera camera = Make<Camera>(-1);
        CameraController controller = camera.gameObject.AddComponent<CameraController>();
        controller.followObject = player.gameObject;
        controller.smoothing = 2;
        Engine.Frame(0.25f);
        player.position = new Vector3(4, 0, 0);
        Engine.Frame(0.25f);
        Assert.Equal(1, camera.transform.position.x);
        controller.SnapToFollowPosition();
        Assert.Equal(3, camera.transform.position.x);
        Assert.Same(controller, CameraController.Instance);
        controller.SetOrthographicSize(6);
        Engine.Frame(0.25f);
        Assert.Equal(5.5f, camera.orthographicSize);
        Engine.Frame(1);
        controller.SetOrthographicSize(3);
        Engine.Frame(0.25f);
        Assert.Equal(6f, camera.orthographicSize);
    }

    [Fact]
    public void CoinClickAddsGoldAndIsRemovedAtTheFramesEnd()
    {
        Make<PlayerHuman>();
        Coin coin = Make<Coin>(2);
        coin.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(1, PlayerData.Instance.gold);
        Assert.Equal(1, PlayerHuman.Instance.ConquestGold);
        Assert.Equal("Coin Collect at (2, 0, 0)", DarkTonic.MasterAudio.MasterAudio.lastPlayed);
        Assert.True(coin);
        Engine.Frame(0.1f);
        Assert.False(coin);
    }

    [Fact]
    public void CooldownIsNotReadyUntilItsTimeHasPassed()
    {
        Shot shot = Make<Shot>();
        shot.Fire();
        Engine.Frame(0.5f);
        Assert.False(shot.IsReady);
        Engine.Frame(0.5f);
        Assert.True(shot.IsReady);
    }

    [Fact]
    public void ExplosionDamagesHealthOnItsLayersWithinRange()
    {
        Health near = Make<Health>(1.5f, 8);
        Health offMask = Make<Health>(1.5f, 9);
        Health far = Make<Health>(6, 8);
        Make<Explosion>().hitMask = 1 << 8;
        Engine.Frame(0.1f);
        Assert.Equal(new[] { 92.5f, 100, 100 }, new[] { near.health, offMask.health, far.health });
    }

    [Fact]
    public void FFObjectDropsCloneAndJoinsItsParentUnlessItHasASceneParent()
    {
        Transform house = new GameObject("House").transform;
        foreach (bool ignoreSceneParent in new[] { false, true })
        {
            GameObject lamp = new GameObject("Lamp(Clone)");
            lamp.SetActive(false);
            lamp.transform.SetParent(house);
            FFObject ffObject = lamp.AddComponent<FFObject>();
            ffObject.parentName = "Lamps";
            ffObject.ignoreSceneParent = ignoreSceneParent;
            lamp.SetActive(true);
            Assert.Equal("Lamp", lamp.name);
            Assert.Equal(ignoreSceneParent ? "Lamps" : "House", lamp.transform.parent.name);
        }
    }

    [Fact]
    public void FeedbackPanelTogglesAndSendsToTheServer()
    {
        FeedbackUI feedback = Make<FeedbackUI>();
        feedback.OnBackClicked();
        Assert.False(feedback.gameObject.activeSelf);
        feedback.OnToggleClicked();
        feedback.comments = feedback.gameObject.AddComponent<InputField>();
        feedback.sendButton = feedback.gameObject.AddComponent<Button>();
        Text label = feedback.gameObject.AddComponent<Text>();
        feedback.OnSendClicked();
        Assert.Empty(label.text);

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:5081/");
        listener.Start();
        Task<string> request = Task.Run(() =>
        {
            HttpListenerContext context = listener.GetContext();
            context.Response.Close();
            return context.Request.RawUrl;
        });
        feedback.FeedbackServerUrl = "http://127.0.0.1:5081/";
        feedback.test = true;
        feedback.comments.text = "Fun & fast";
        feedback.OnSendClicked();
        listener.Stop();
        Assert.Equal("/?g=5&f=" + WWW.EscapeURL("Fun & fast") + "&p=0&t=1", request.Result);
        Assert.Equal("Sending...", label.text);
        Assert.False(feedback.sendButton.interactable);
        Engine.Frame(0.5f);
        Assert.Equal("Thanks!", label.text);
        Engine.Frame(1);
        Assert.False(feedback.gameObject.activeSelf);
    }

    [Fact]
    public void BillboardAndWaterTileFollowTheRenderingCamera()
    {
        Camera camera = Make<Camera>();
        camera.transform.forward = new Vector3(0, -1, 0);
        Billboard billboard = Make<Billboard>();
        WaterBase waterBase = Make<WaterBase>();
        PlanarReflection reflection = waterBase.gameObject.AddComponent<PlanarReflection>();
        Transform tile = new GameObject("Tile").transform;
        tile.SetParent(waterBase.transform);
        tile.gameObject.AddComponent<WaterTile>();
        Engine.Frame(0.1f);
        Assert.Equal(camera.transform.forward, billboard.transform.forward);
        Assert.Same(tile, reflection.tile);
        Assert.Same(camera, waterBase.renderCamera);
    }
}
