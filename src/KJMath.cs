/*
 * Changes only x of a component's local position: it copies the position, sets x, and writes it
 * back.
 */
using UnityEngine;

public static class KJMath
{
    public static void SetX(Component component, float x)
    {
        Vector3 position = component.transform.localPosition;
        position.x = x;
        component.transform.localPosition = position;
    }
}
