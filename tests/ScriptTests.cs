using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
        analytics.CustomEvent("won", new Dictionary<string, object> { { "gold", 3 } });
        Assert.Equal("won", GA.API.Design.events.Last());
        Assert.Equal("won: [gold, 3]", UnityAnalytics.events.Last());
    }

    [Fact]
    public void BillboardFacesAlongTheCameraView()
    {
        Make<Camera>().transform.forward = new Vector3(0, -1, 0);
        Billboard billboard = Make<Billboard>();
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(0, -1, 0), billboard.transform.forward);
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
        Assert.Equal(new Vector3(1, 0, 0), camera.transform.position);
        controller.SnapToFollowPosition();
        Assert.Equal(new Vector3(3, 0, 0), camera.transform.position);
        Assert.Same(controller, CameraController.Instance);

        controller.SetOrthographicSize(6);
        Engine.Frame(0.25f);
        Assert.Equal(5.5f, camera.orthographicSize);
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        controller.SetOrthographicSize(3);
        Engine.Frame(0.25f);
        Assert.Equal(6f, camera.orthographicSize);
    }

    [Fact]
    public void CoinClickAddsGoldAndIsRemovedAtTheFramesEnd()
    {
        Make<PlayerHuman>();
        Coin coin = Make<Coin>(2);
        coin.gameObject.AddComponent<Collider>();
        int gold = PlayerData.Instance.gold;
        coin.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(gold + 1, PlayerData.Instance.gold);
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
        foreach (Health health in new[] { near, offMask, far })
        {
            health.gameObject.AddComponent<Collider>();
        }
        Make<Explosion>().hitMask = 1 << 8;
        Engine.Frame(0.1f);
        Assert.Equal(new[] { 92.5f, 100, 100 }, new[] { near.health, offMask.health, far.health });
    }

    [Fact]
    public void FFObjectDropsCloneAndJoinsItsParentUnlessItHasASceneParent()
    {
        GameObject template = new GameObject("Coin");
        template.SetActive(false);
        template.AddComponent<FFObject>().parentName = "Coins";
        GameObject coin = (GameObject)Object.Instantiate(template);
        Assert.Equal("Coin", coin.name);
        Assert.Equal("Coins", coin.transform.parent.name);
        Transform house = new GameObject("House").transform;
        foreach (bool ignoreSceneParent in new[] { false, true })
        {
            GameObject lamp = new GameObject("Lamp");
            lamp.SetActive(false);
            lamp.transform.SetParent(house);
            FFObject ffObject = lamp.AddComponent<FFObject>();
            ffObject.parentName = "Coins";
            ffObject.ignoreSceneParent = ignoreSceneParent;
            lamp.SetActive(true);
            Assert.Same(ignoreSceneParent ? coin.transform.parent : house, lamp.transform.parent);
        }
    }

    [Fact]
    public void FeedbackPanelHidesOnBackAndToggles()
    {
        FeedbackUI feedback = Make<FeedbackUI>();
        feedback.OnBackClicked();
        Assert.False(feedback.gameObject.activeSelf);
        feedback.OnToggleClicked();
        Assert.True(feedback.gameObject.activeSelf);
    }

    [Fact]
    public void WaterTileHandsItselfAndTheCameraToItsParentsWater()
    {
        WaterBase waterBase = Make<WaterBase>();
        PlanarReflection reflection = waterBase.gameObject.AddComponent<PlanarReflection>();
        Transform tile = new GameObject("Tile").transform;
        tile.SetParent(waterBase.transform);
        tile.gameObject.AddComponent<WaterTile>();
        Camera camera = Make<Camera>();
        Engine.Frame(0.1f);
        Assert.Same(tile, reflection.tile);
        Assert.Same(camera, waterBase.renderCamera);
    }
}
