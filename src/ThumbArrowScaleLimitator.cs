using UnityEngine;

/// <summary>
/// Check that the thumb does not exceed a fix scale
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/ThumbArrowScaleLimitator")]
public class ThumbArrowScaleLimitator : MonoBehaviour 
{
    public float      maxScale  = 1;
    public Transform  thumb;

    // Update the arrow
    void LateUpdate () 
    {
        float scale=1;
        float thumbScale = thumb.localScale.x;
        if(thumbScale > maxScale)
        {
            scale = maxScale / thumbScale;
        }

        transform.localScale = new Vector3(1, scale, 1);
    }
}
