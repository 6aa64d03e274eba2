/*
 * Runs in the editor as well as in play mode. It links a water tile to the PlanarReflection and
 * WaterBase on its parent, or on itself when it has no parent. Each time a camera is about to draw
 * the tile, it passes the tile and that camera to both components.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaterTile : MonoBehaviour
{
    public PlanarReflection reflection;
    public WaterBase waterBase;

    public void Start ()
    {
        AcquireComponents();
    }

    void AcquireComponents()
    {
        if (!reflection)
        {
            if (transform.parent)
            {
                // With a parent, only the parent is searched, so components on the tile itself are
                // ignored unless assigned in the inspector.
                reflection = transform.parent.GetComponent<PlanarReflection>();
            }
            else
            {
                reflection = transform.GetComponent<PlanarReflection>();
            }
        }
        
        if (!waterBase)
        {
            if (transform.parent)
            {
                waterBase = transform.parent.GetComponent<WaterBase>();
            }
            else
            {
                waterBase = transform.GetComponent<WaterBase>();
            }
        }
    }
    
    /// <summary>
    /// Unity calls this once per camera that renders the object, and Camera.current is that camera;
    /// each null check lets the tile work with only one of the two components present.
    /// </summary>
    public void OnWillRenderObject()
    {
        if (reflection)
            reflection.WaterTileBeingRendered(transform, Camera.current);
        if (waterBase)
            waterBase.WaterTileBeingRendered(transform, Camera.current);
    }
    
}
