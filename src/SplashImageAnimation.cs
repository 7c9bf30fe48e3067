/*
 * Places the object at x 1260, then tweens it to 0 over 0.65f.
 */
using UnityEngine;

public class SplashImageAnimation : MonoBehaviour
{

	void Start ()
    {
        KJMath.SetX(transform, 1260.0f);

        KJTween.MoveXTo(gameObject, 0.0f,0.65f);
	}
}
