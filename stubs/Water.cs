// Stand-in for the standard water's PlanarReflection and WaterBase: no renderer, so each remembers the tile and camera it was last handed.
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
