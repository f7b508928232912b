using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 2D geometry for the help lines and the cut line.
/// </summary>
public static class MathHelper
{
    /// <summary>
    /// The point of the endless line through linePoint along lineDirection nearest to point.
    /// </summary>
    public static Vector2 NearestPointOnLine(Vector2 linePoint, Vector2 lineDirection, Vector2 point)
    {
        Vector2 direction = lineDirection.normalized;
        return linePoint + direction * Vector2.Dot(point - linePoint, direction);
    }

    /// <summary>
    /// The strip of the given width along a to b, as two segments across it: [0]-[1] at a and
    /// [2]-[3] at b. A line crossing both runs along the segment.
    /// </summary>
    public static List<Vector2f> GetTranslationRect(Vector2f a, Vector2f b, float width)
    {
        Vector2 direction = (b.Get() - a.Get()).normalized;
        Vector2 offset = new Vector2(-direction.y, direction.x) * (width / 2f);
        List<Vector2f> rect = new List<Vector2f>();
        rect.Add(new Vector2f(a.Get() + offset));
        rect.Add(new Vector2f(a.Get() - offset));
        rect.Add(new Vector2f(b.Get() + offset));
        rect.Add(new Vector2f(b.Get() - offset));
        return rect;
    }

    /// <summary>
    /// Whether the endless line through lineA and lineB meets the segment segA-segB; touching an
    /// end counts.
    /// </summary>
    public static bool IsLineIntersectSegment(Vector2 lineA, Vector2 lineB, Vector2 segA, Vector2 segB)
    {
        Vector2 line = lineB - lineA;
        return Cross(line, segA - lineA) * Cross(line, segB - lineA) <= 0f;
    }

    /// <summary>
    /// The points where the cut segment crosses the edges of the closed polygon, in edge order.
    /// </summary>
    public static List<Vector2f> GetListLineIntersectSlice(Pair2f slice, List<Vector2f> polygon)
    {
        List<Vector2f> points = new List<Vector2f>();
        Vector2 p = slice.A.Get();
        Vector2 r = slice.B.Get() - p;
        for (int i = 0; i < polygon.Count; i++)
        {
            Vector2 q = polygon[i].Get();
            Vector2 s = polygon[(i + 1) % polygon.Count].Get() - q;
            float denom = Cross(r, s);
            // Parallel edges never cross the cut at a single point.
            if (Mathf.Abs(denom) < 1e-6f)
            {
                continue;
            }
            float t = Cross(q - p, s) / denom;
            float u = Cross(q - p, r) / denom;
            if (t >= 0f && t <= 1f && u >= 0f && u <= 1f)
            {
                points.Add(new Vector2f(p + r * t));
            }
        }
        return points;
    }

    private static float Cross(Vector2 a, Vector2 b)
    {
        return a.x * b.y - a.y * b.x;
    }
}
