/*
 * Slides the object left from x 0, slowing from speed 5 by 0.35 per second, stopping at 0.1.
 */
using UnityEngine;

public class SlowMoverAnimation : MonoBehaviour
{
    private float x = 0;
    private float speed = 5.0f;
	
	// Update is called once per frame
	void Update () {

        if(speed > 0.1f)
        {
            x -= speed * Time.deltaTime;
                KJMath.SetX(this, x);

                speed -= 0.35f * Time.deltaTime;
        }
	}
}
