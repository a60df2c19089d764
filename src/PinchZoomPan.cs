using UnityEngine;

/// <summary>The final scene's zoom and pan; a screenshot turns its canvas to camera space.</summary>
public class PinchZoomPan : MonoBehaviour
{
    public static PinchZoomPan Instance;
    public Canvas canvas;

    void Awake()
    {
        Instance = this;
    }
}
