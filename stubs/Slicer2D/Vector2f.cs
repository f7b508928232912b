// Stands in for the missing part of the 2D slicing asset: Vector2f, a mutable 2D point.
using UnityEngine;

public class Vector2f
{
    private float x;
    private float y;

    public Vector2f(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public Vector2f(Vector2f point)
    {
        x = point.x;
        y = point.y;
    }

    public Vector2f(Vector2 point)
    {
        x = point.x;
        y = point.y;
    }

    public Vector2 Get()
    {
        return new Vector2(x, y);
    }

    public float GetX()
    {
        return x;
    }

    public float GetY()
    {
        return y;
    }

    public void Set(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public void Set(Vector2f point)
    {
        x = point.x;
        y = point.y;
    }

    /// <summary>
    /// Moves the point by distance along the angle (radians); a negative distance moves it back.
    /// </summary>
    public void Push(float rotation, float distance)
    {
        x += Mathf.Cos(rotation) * distance;
        y += Mathf.Sin(rotation) * distance;
    }

    public static float Distance(Vector2f a, Vector2f b)
    {
        float dx = a.x - b.x;
        float dy = a.y - b.y;
        return Mathf.Sqrt(dx * dx + dy * dy);
    }

    public static Vector2f Lerp(Vector2f a, Vector2f b, float t)
    {
        return new Vector2f(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
    }

    /// <summary>
    /// Angle (radians) of the direction from b to a.
    /// </summary>
    public static float Atan2(Vector2f a, Vector2f b)
    {
        return Mathf.Atan2(a.y - b.y, a.x - b.x);
    }
}
