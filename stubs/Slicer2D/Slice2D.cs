// Stands in for the missing part of the 2D slicing asset: Slice2D, the pieces one cut gives.
using System.Collections.Generic;

public class Slice2D
{
    public List<Polygon> polygons = new List<Polygon>();

    public static Slice2D Create()
    {
        return new Slice2D();
    }

    public void AddPolygon(Polygon polygon)
    {
        polygons.Add(polygon);
    }

    public void RemovePolygon(Polygon polygon)
    {
        polygons.Remove(polygon);
    }
}
