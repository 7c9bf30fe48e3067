using UnityEngine;

/// <summary>
/// Moves its object's x to a target over some seconds of frames, ending exactly there.
/// </summary>
public class KJTween : MonoBehaviour
{
    private float fromX;
    private float toX;
    private float duration;
    private float elapsed;

    public static void MoveXTo(GameObject target, float x, float seconds)
    {
        KJTween tween = target.AddComponent<KJTween>();
        tween.fromX = target.transform.localPosition.x;
        tween.toX = x;
        tween.duration = seconds;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= duration)
        {
            KJMath.SetX(this, toX);
            Destroy(this);
            return;
        }
        KJMath.SetX(this, fromX + (toX - fromX) * elapsed / duration);
    }
}
