// Stands in for the missing part of the 2D slicing asset: LinearSlicer, a straight cut of one
// polygon.
using System.Collections.Generic;
using UnityEngine;

public class LinearSlicer
{
    /// <summary>
    /// How far a cut's ends are pushed past the outline so they lie outside it.
    /// </summary>
    public static float precision = 0.001f;

    /// <summary>
    /// Points closer than this to the cut's line count as on it.
    /// </summary>
    private const float OnLineDistance = 0.00001f;

    private class Node
    {
        public Vector2 point;
        public int next;
        public int partner = -1;
        public bool used;
        public float t;
        public float tie;
    }

    /// <summary>
    /// Cuts the polygon along the segment. Both ends must lie outside the outline; each stretch of
    /// the segment inside the polygon splits it, so a segment crossing the outline 2k times gives
    /// k+1 pieces. Holes the segment misses go to the piece around them. Returns the pieces, or
    /// no polygons when the polygon is not split.
    /// </summary>
    public static Slice2D Slice(Polygon polygon, Pair2f slice)
    {
        Slice2D result = Slice2D.Create();
        Vector2 a = slice.A.Get();
        Vector2 d = slice.B.Get() - a;
        float length = d.magnitude;
        if (polygon.pointsList.Count < 3 || length == 0f
            || Polygon.PointInList(polygon.pointsList, slice.A) || Polygon.PointInList(polygon.pointsList, slice.B))
        {
            return result;
        }

        // Work on copies turned the usual way: outline counter-clockwise, holes clockwise.
        List<List<Vector2>> rings = new List<List<Vector2>>();
        rings.Add(GetRing(polygon.pointsList, true));
        foreach (Polygon hole in polygon.holesList)
        {
            rings.Add(GetRing(hole.pointsList, false));
        }

        // Each ring becomes a loop of nodes: its vertices, with a node added on every edge that
        // changes side of the line. A vertex on the line is given the side that the line, moved a
        // hair past it, would leave it on without joining pieces that only meet there.
        List<Node> nodes = new List<Node>();
        List<Node> crossings = new List<Node>();
        List<int> uncutRings = new List<int>();
        for (int r = 0; r < rings.Count; r++)
        {
            List<Vector2> ring = rings[r];
            int count = ring.Count;
            float[] sides = new float[count];
            for (int i = 0; i < count; i++)
            {
                sides[i] = GetSide(a, d, length, ring[i]);
            }
            bool[] positive = new bool[count];
            for (int i = 0; i < count; i++)
            {
                positive[i] = sides[i] > 0f || (sides[i] == 0f && IsOnLineVertexPositive(ring, sides, i, d));
            }
            List<Node> loop = new List<Node>();
            for (int i = 0; i < count; i++)
            {
                int j = (i + 1) % count;
                Vector2 p = ring[i];
                Vector2 q = ring[j];
                float sp = sides[i];
                float sq = sides[j];
                loop.Add(new Node { point = p });
                if (positive[i] != positive[j])
                {
                    Node crossing = new Node();
                    crossing.point = sp == 0f ? p : (sq == 0f ? q : p + (q - p) * (sp / (sp - sq)));
                    crossing.t = Vector2.Dot(crossing.point - a, d) / (length * length);
                    // Crossings at one vertex are ordered as the moved line would meet them.
                    if (sp == 0f)
                    {
                        crossing.tie = Vector2.Dot(q - p, d) / Mathf.Abs(sq);
                    }
                    else if (sq == 0f)
                    {
                        crossing.tie = Vector2.Dot(p - q, d) / Mathf.Abs(sp);
                    }
                    loop.Add(crossing);
                    crossings.Add(crossing);
                }
            }
            if (loop.Count == count)
            {
                uncutRings.Add(r);
                continue;
            }
            for (int i = 0; i < loop.Count; i++)
            {
                loop[i].next = nodes.Count + (i + 1) % loop.Count;
            }
            nodes.AddRange(loop);
        }

        // Along the line, inside and outside take turns at each crossing. Each inside stretch that
        // lies within the segment is a chord of the cut.
        crossings.Sort((x, y) => x.t != y.t ? x.t.CompareTo(y.t) : x.tie.CompareTo(y.tie));
        float margin = OnLineDistance / length;
        bool cut = false;
        for (int i = 0; i + 1 < crossings.Count; i += 2)
        {
            if (crossings[i].t >= -margin && crossings[i + 1].t <= 1f + margin)
            {
                crossings[i].partner = nodes.IndexOf(crossings[i + 1]);
                crossings[i + 1].partner = nodes.IndexOf(crossings[i]);
                cut = true;
            }
        }
        if (!cut)
        {
            return result;
        }

        // Each piece's outline is walked forward along the rings, crossing over each chord met.
        float minArea = Mathf.Abs(Polygon.GetSignedArea(polygon.pointsList)) * 0.000001f;
        List<Polygon> pieces = new List<Polygon>();
        for (int start = 0; start < nodes.Count; start++)
        {
            if (nodes[start].used)
            {
                continue;
            }
            List<Vector2> outline = new List<Vector2>();
            int index = start;
            int steps = 0;
            do
            {
                Node node = nodes[index];
                node.used = true;
                outline.Add(node.point);
                if (node.partner >= 0)
                {
                    outline.Add(nodes[node.partner].point);
                    index = nodes[node.partner].next;
                }
                else
                {
                    index = node.next;
                }
                steps++;
                if (steps > nodes.Count * 2)
                {
                    return Slice2D.Create();
                }
            }
            while (index != start);

            Polygon piece = CreatePolygon(outline);
            if (piece.pointsList.Count >= 3 && Polygon.GetSignedArea(piece.pointsList) > minArea)
            {
                pieces.Add(piece);
            }
        }
        if (pieces.Count < 2)
        {
            return result;
        }

        foreach (int r in uncutRings)
        {
            if (r == 0)
            {
                continue;
            }
            Polygon hole = CreatePolygon(rings[r]);
            foreach (Polygon piece in pieces)
            {
                if (Polygon.PointInList(piece.pointsList, hole.pointsList[0]))
                {
                    piece.holesList.Add(hole);
                    break;
                }
            }
        }
        foreach (Polygon piece in pieces)
        {
            result.AddPolygon(piece);
        }
        return result;
    }

    private static List<Vector2> GetRing(List<Vector2f> points, bool counterClockwise)
    {
        List<Vector2> ring = new List<Vector2>();
        foreach (Vector2f point in points)
        {
            ring.Add(point.Get());
        }
        if ((Polygon.GetSignedArea(points) > 0f) != counterClockwise)
        {
            ring.Reverse();
        }
        return ring;
    }

    /// <summary>
    /// Signed distance-like side of the point; 0 for points on the line.
    /// </summary>
    private static float GetSide(Vector2 a, Vector2 d, float length, Vector2 point)
    {
        float side = d.x * (point.y - a.y) - d.y * (point.x - a.x);
        if (Mathf.Abs(side) <= OnLineDistance * length)
        {
            return 0f;
        }
        return side;
    }

    /// <summary>
    /// The side for a vertex on the line (rings turned with the inside on the left). Along an edge
    /// lying on the line: the inside's side. Between neighbours on one side: that side for a
    /// convex corner, the other for a reflex one, so the two parts touching it stay apart.
    /// </summary>
    private static bool IsOnLineVertexPositive(List<Vector2> ring, float[] sides, int i, Vector2 d)
    {
        int count = ring.Count;
        int prev = (i + count - 1) % count;
        int next = (i + 1) % count;
        if (sides[next] == 0f)
        {
            return Vector2.Dot(ring[next] - ring[i], d) > 0f;
        }
        if (sides[prev] == 0f)
        {
            return Vector2.Dot(ring[i] - ring[prev], d) > 0f;
        }
        if ((sides[prev] > 0f) != (sides[next] > 0f))
        {
            return true;
        }
        Vector2 e1 = ring[i] - ring[prev];
        Vector2 e2 = ring[next] - ring[i];
        bool convex = e1.x * e2.y - e1.y * e2.x > 0f;
        return convex == (sides[prev] > 0f);
    }

    /// <summary>
    /// A polygon of fresh points with repeated neighbouring points left out.
    /// </summary>
    private static Polygon CreatePolygon(List<Vector2> points)
    {
        Polygon polygon = new Polygon();
        foreach (Vector2 point in points)
        {
            int count = polygon.pointsList.Count;
            if (count > 0 && (polygon.pointsList[count - 1].Get() - point).sqrMagnitude <= OnLineDistance * OnLineDistance)
            {
                continue;
            }
            polygon.pointsList.Add(new Vector2f(point));
        }
        int last = polygon.pointsList.Count - 1;
        if (last > 0 && (polygon.pointsList[last].Get() - polygon.pointsList[0].Get()).sqrMagnitude <= OnLineDistance * OnLineDistance)
        {
            polygon.pointsList.RemoveAt(last);
        }
        return polygon;
    }
}
