// Stands in for the missing part of the 2D slicing asset: PolygonTriangulator2D, ear-clipping of
// an outline into a Mesh.
using System.Collections.Generic;
using UnityEngine;

public class PolygonTriangulator2D
{
    /// <summary>
    /// Triangulates the outline (holes are not cut out). UVs map the point over the UV scale
    /// around the centre, so a sprite of that world size fills 0..1; a zero scale gives 0.
    /// </summary>
    public static Mesh Triangulate(Polygon polygon, Vector2 UVScale)
    {
        List<Vector2> points = new List<Vector2>();
        foreach (Vector2f point in polygon.pointsList)
        {
            points.Add(point.Get());
        }
        bool counterClockwise = Polygon.GetSignedArea(polygon.pointsList) >= 0f;

        Vector3[] vertices = new Vector3[points.Count];
        Vector2[] uv = new Vector2[points.Count];
        for (int i = 0; i < points.Count; i++)
        {
            vertices[i] = new Vector3(points[i].x, points[i].y, 0f);
            uv[i] = new Vector2(UVScale.x != 0f ? points[i].x / UVScale.x + 0.5f : 0f,
                UVScale.y != 0f ? points[i].y / UVScale.y + 0.5f : 0f);
        }

        // Ears are clipped in counter-clockwise order; triangles are written clockwise, the side
        // Unity shows.
        List<int> indices = new List<int>();
        for (int i = 0; i < points.Count; i++)
        {
            indices.Add(counterClockwise ? i : points.Count - 1 - i);
        }
        List<int> triangles = new List<int>();
        while (indices.Count >= 3)
        {
            int count = indices.Count;
            int ear = -1;
            for (int i = 0; i < count && ear < 0; i++)
            {
                if (IsEar(points, indices, i))
                {
                    ear = i;
                }
            }
            // With no clean ear left (a degenerate outline) the first corner is clipped anyway.
            if (ear < 0)
            {
                ear = 0;
            }
            int prev = indices[(ear + count - 1) % count];
            int next = indices[(ear + 1) % count];
            triangles.Add(prev);
            triangles.Add(next);
            triangles.Add(indices[ear]);
            indices.RemoveAt(ear);
        }

        Mesh mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles.ToArray();
        return mesh;
    }

    private static bool IsEar(List<Vector2> points, List<int> indices, int i)
    {
        int count = indices.Count;
        Vector2 a = points[indices[(i + count - 1) % count]];
        Vector2 b = points[indices[i]];
        Vector2 c = points[indices[(i + 1) % count]];
        if (Cross(a, b, c) <= 0f)
        {
            return false;
        }
        for (int j = 0; j < count; j++)
        {
            Vector2 p = points[indices[j]];
            if (p == a || p == b || p == c)
            {
                continue;
            }
            if (Cross(a, b, p) >= 0f && Cross(b, c, p) >= 0f && Cross(c, a, p) >= 0f)
            {
                return false;
            }
        }
        return true;
    }

    private static float Cross(Vector2 a, Vector2 b, Vector2 c)
    {
        return (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x);
    }
}
