// Stands in for the missing part of the 2D slicing asset: Polygon, an outline with holes.
using System.Collections.Generic;
using UnityEngine;

public class Polygon
{
    public List<Vector2f> pointsList = new List<Vector2f>();
    public List<Polygon> holesList = new List<Polygon>();

    /// <summary>
    /// The outline of the object's PolygonCollider2D in the object's local space: path 0 is the
    /// outline, each further path a hole. Empty when the object has no collider.
    /// </summary>
    public static Polygon CreateFromCollider(GameObject gameObject)
    {
        Polygon polygon = new Polygon();
        PolygonCollider2D collider = gameObject.GetComponent<PolygonCollider2D>();
        if (collider == null || collider.pathCount == 0)
        {
            return polygon;
        }
        foreach (Vector2 point in collider.GetPath(0))
        {
            polygon.pointsList.Add(new Vector2f(point));
        }
        for (int i = 1; i < collider.pathCount; i++)
        {
            Polygon hole = new Polygon();
            foreach (Vector2 point in collider.GetPath(i))
            {
                hole.pointsList.Add(new Vector2f(point));
            }
            polygon.holesList.Add(hole);
        }
        return polygon;
    }

    /// <summary>
    /// A new polygon with every point taken through the transform into world space.
    /// </summary>
    public Polygon ToWorldSpace(Transform transform)
    {
        Polygon polygon = new Polygon();
        foreach (Vector2f point in pointsList)
        {
            polygon.pointsList.Add(new Vector2f(transform.TransformPoint(new Vector3(point.GetX(), point.GetY(), 0f))));
        }
        foreach (Polygon hole in holesList)
        {
            polygon.holesList.Add(hole.ToWorldSpace(transform));
        }
        return polygon;
    }

    /// <summary>
    /// The outline's area less the holes' areas.
    /// </summary>
    public float GetArea()
    {
        float area = Mathf.Abs(GetSignedArea(pointsList));
        foreach (Polygon hole in holesList)
        {
            area -= Mathf.Abs(GetSignedArea(hole.pointsList));
        }
        return area;
    }

    /// <summary>
    /// The outline's bounding rectangle; an empty rectangle at the origin when there are no points.
    /// </summary>
    public Rect GetBounds()
    {
        if (pointsList.Count == 0)
        {
            return new Rect(0f, 0f, 0f, 0f);
        }
        float xMin = pointsList[0].GetX();
        float xMax = xMin;
        float yMin = pointsList[0].GetY();
        float yMax = yMin;
        foreach (Vector2f point in pointsList)
        {
            xMin = Mathf.Min(xMin, point.GetX());
            xMax = Mathf.Max(xMax, point.GetX());
            yMin = Mathf.Min(yMin, point.GetY());
            yMax = Mathf.Max(yMax, point.GetY());
        }
        return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
    }

    /// <summary>
    /// True when the point lies inside the outline and in none of the holes.
    /// </summary>
    public bool PointInPoly(Vector2f point)
    {
        if (!PointInList(pointsList, point))
        {
            return false;
        }
        foreach (Polygon hole in holesList)
        {
            if (PointInList(hole.pointsList, point))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Turns the outline counter-clockwise and the holes clockwise.
    /// </summary>
    public void Normalize()
    {
        if (GetSignedArea(pointsList) < 0f)
        {
            pointsList.Reverse();
        }
        foreach (Polygon hole in holesList)
        {
            if (GetSignedArea(hole.pointsList) > 0f)
            {
                hole.pointsList.Reverse();
            }
        }
    }

    /// <summary>
    /// The points where the segment crosses the edges of the outline and of the holes.
    /// </summary>
    public List<Vector2f> GetListSliceIntersectPoly(Pair2f slice)
    {
        List<Vector2f> result = new List<Vector2f>();
        AddIntersections(pointsList, slice, result);
        foreach (Polygon hole in holesList)
        {
            AddIntersections(hole.pointsList, slice, result);
        }
        return result;
    }

    /// <summary>
    /// Shoelace area: positive for a counter-clockwise list.
    /// </summary>
    internal static float GetSignedArea(List<Vector2f> points)
    {
        double area = 0;
        for (int i = 0; i < points.Count; i++)
        {
            Vector2f a = points[i];
            Vector2f b = points[(i + 1) % points.Count];
            area += (double)a.GetX() * b.GetY() - (double)b.GetX() * a.GetY();
        }
        return (float)(area * 0.5);
    }

    /// <summary>
    /// Even-odd ray test of a point against a closed list of points.
    /// </summary>
    internal static bool PointInList(List<Vector2f> points, Vector2f point)
    {
        bool inside = false;
        float x = point.GetX();
        float y = point.GetY();
        for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
        {
            float xi = points[i].GetX();
            float yi = points[i].GetY();
            float xj = points[j].GetX();
            float yj = points[j].GetY();
            if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
            {
                inside = !inside;
            }
        }
        return inside;
    }

    private static void AddIntersections(List<Vector2f> points, Pair2f slice, List<Vector2f> result)
    {
        float ax = slice.A.GetX();
        float ay = slice.A.GetY();
        float rx = slice.B.GetX() - ax;
        float ry = slice.B.GetY() - ay;
        for (int i = 0; i < points.Count; i++)
        {
            Vector2f p = points[i];
            Vector2f q = points[(i + 1) % points.Count];
            float sx = q.GetX() - p.GetX();
            float sy = q.GetY() - p.GetY();
            float denominator = rx * sy - ry * sx;
            if (denominator == 0f)
            {
                continue;
            }
            float t = ((p.GetX() - ax) * sy - (p.GetY() - ay) * sx) / denominator;
            float u = ((p.GetX() - ax) * ry - (p.GetY() - ay) * rx) / denominator;
            if (t >= 0f && t <= 1f && u >= 0f && u <= 1f)
            {
                result.Add(new Vector2f(ax + rx * t, ay + ry * t));
            }
        }
    }
}
