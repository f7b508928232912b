// Stands in for the missing part of the 2D slicing asset: VectorList2f, helpers on point lists.
using System.Collections.Generic;

public class VectorList2f
{
    /// <summary>
    /// A new list of the same points, nearest to point first.
    /// </summary>
    public static List<Vector2f> GetListSortedToPoint(List<Vector2f> list, Vector2f point)
    {
        List<Vector2f> sorted = new List<Vector2f>(list);
        sorted.Sort((a, b) => Vector2f.Distance(a, point).CompareTo(Vector2f.Distance(b, point)));
        return sorted;
    }
}
