// Stand-in for UnityEngine's Camera (plain, not Unity): an orthographic, unrotated view at its transform's position that converts points.
using System.Linq;

namespace UnityEngine;

public sealed class Camera : Behaviour
{
    static Camera chosenMain;

    public float orthographicSize { get; set; } = 5f;

    // The camera given to SetMain while live, else the first live one.
    public static Camera main
    {
        get
        {
            if (chosenMain != null && chosenMain.enabled && chosenMain.gameObject.activeInHierarchy)
            {
                return chosenMain;
            }
            // This stub ignores tags; Unity's Camera.main returns the first enabled camera tagged
            // MainCamera.
            return Object.AllSceneComponents().OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy);
        }
    }

    public static void SetMain(Camera camera)
    {
        chosenMain = camera;
    }

    internal static void ResetState()
    {
        chosenMain = null;
    }

    public Vector3 WorldToViewportPoint(Vector3 position)
    {
        Vector3 p = transform.position, size = ViewSize();
        return new Vector3((position.x - p.x) / size.x + 0.5f, (position.y - p.y) / size.y + 0.5f, position.z - p.z);
    }

    public Vector3 ViewportToWorldPoint(Vector3 position)
    {
        Vector3 p = transform.position, size = ViewSize();
        return new Vector3(p.x + (position.x - 0.5f) * size.x, p.y + (position.y - 0.5f) * size.y, p.z + position.z);
    }

    Vector3 ViewSize()
    {
        float height = 2f * orthographicSize;
        return new Vector3(height * (Screen.width / (float)Screen.height), height);
    }

    public Vector3 ViewportToScreenPoint(Vector3 position)
    {
        return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
    }

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        return ViewportToScreenPoint(WorldToViewportPoint(position));
    }

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
    }

    public Ray ScreenPointToRay(Vector3 position)
    {
        Vector3 world = ScreenToWorldPoint(position);
        // The ray starts at the camera's own depth, whereas Unity starts an orthographic camera's
        // ray on its near clip plane.
        return new Ray(new Vector3(world.x, world.y, transform.position.z), new Vector3(0f, 0f, 1f));
    }
}
