// Stand-in for the standard water: each part remembers the tile and camera last handed to it.
using UnityEngine;

public class WaterTileListener : MonoBehaviour
{
    public Transform tile;
    public Camera renderCamera;

    public void WaterTileBeingRendered(Transform tr, Camera currentCam)
    {
        tile = tr;
        renderCamera = currentCam;
    }
}

public class PlanarReflection : WaterTileListener
{
}

public class WaterBase : WaterTileListener
{
}
