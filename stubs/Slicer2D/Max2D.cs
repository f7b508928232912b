// Stands in for the missing part of the 2D slicing asset: Max2D. The centre is computed; the
// drawing calls draw nothing.
using System.Collections.Generic;
using UnityEngine;

public class Max2D
{
    /// <summary>
    /// The centroid of the polygon the points outline; the mean of the points when it has no area.
    /// </summary>
    public static Vector2f GetCenterPoint(List<Vector2f> points)
    {
        if (points.Count == 0)
        {
            return new Vector2f(0f, 0f);
        }
        // Sums are taken relative to the first point to keep precision far from the origin.
        float ox = points[0].GetX();
        float oy = points[0].GetY();
        double area = 0;
        double cx = 0;
        double cy = 0;
        double mx = 0;
        double my = 0;
        for (int i = 0; i < points.Count; i++)
        {
            double x0 = points[i].GetX() - ox;
            double y0 = points[i].GetY() - oy;
            double x1 = points[(i + 1) % points.Count].GetX() - ox;
            double y1 = points[(i + 1) % points.Count].GetY() - oy;
            double cross = x0 * y1 - x1 * y0;
            area += cross;
            cx += (x0 + x1) * cross;
            cy += (y0 + y1) * cross;
            mx += x0;
            my += y0;
        }
        if (System.Math.Abs(area) < 1e-9)
        {
            return new Vector2f((float)(mx / points.Count) + ox, (float)(my / points.Count) + oy);
        }
        return new Vector2f((float)(cx / (3 * area)) + ox, (float)(cy / (3 * area)) + oy);
    }

    public static void SetBorder(bool border)
    {
    }

    public static void SetSmooth(bool smooth)
    {
    }

    public static void SetLineWidth(float width)
    {
    }

    public static void SetColor(Color color)
    {
    }

    public static void DrawStrippedLine(List<Vector2f> points, float minVertsDistance, Color color, float z)
    {
    }

    public static void DrawImage(Material material, Vector2f position, Vector2f size, float z)
    {
    }

    public static void DrawPolygon(Polygon polygon, float z)
    {
    }

    public static void DrawPolygonCuttingLine(Polygon polygon, List<Pair2f> slicingLines, float z)
    {
    }
}
