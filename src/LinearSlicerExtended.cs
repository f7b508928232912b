/*
 * Cuts a polygon into random pieces by repeated straight cuts. Explode keeps one working Slice2D
 * and, on each pass, sends every current piece through SliceFromPoint with a random point and
 * angle. Each piece that gets cut is replaced by its parts. PointExplode adds a check that the
 * point lies inside the polygon first.
 */
using System.Collections.Generic;
using UnityEngine;

public class LinearSlicerExtended{
	public static Slice2D PointExplode(Polygon polygon, Vector2f point)
	{
		// A point outside the polygon gives an empty Slice2D, with no pieces at all.
		if (!polygon.PointInPoly(point))
		{
			return Slice2D.Create();
		}

		return Explode(polygon);
	}
	
	public static Slice2D Explode(Polygon polygon)
	{
		Slice2D slice = Slice2D.Create();
		Rect rect = polygon.GetBounds();
        
		slice.AddPolygon(polygon);

		int passCount = 0;

		while(slice.polygons.Count < Slicer2D.explosionPieces)
		{
			// The list is copied because pieces are added to and removed from slice.polygons
			// inside the loop.
			foreach(Polygon p in new List<Polygon>(slice.polygons))
			{
				// The point is drawn from the whole polygon's bounds, not the piece's bounds, so
				// it often misses a small piece; SliceFromPoint then returns nothing and the piece
				// stays whole for this pass. The angle covers a full turn in radians.
				Slice2D temporarySlice = SliceFromPoint(p, new Vector2f (rect.x + UnityEngine.Random.Range(0f, rect.width)
					, rect.y + UnityEngine.Random.Range(0f, rect.height)), UnityEngine.Random.Range(0f, 6.28318548f));
                

				if (temporarySlice.polygons.Count > 0)
				{
					foreach(Polygon p2 in temporarySlice.polygons)
					{                        
						slice.AddPolygon(p2);
					}
                    slice.RemovePolygon(p);
				}
			}

			passCount++;
			// The loop stops at explosionPieces pieces or after 21 passes, whichever comes first.
			if (passCount > 20)
			{
				return slice;
			}
		}

		return slice;
	}

	/// <summary>
	/// Straight cut into polygon to a given angle
	/// </summary>
	/// <param name="point">Inside polygon point</param>
	/// <param name="rotation">Cut rotation</param>
	/// <returns>Slice2D with polygons or empty</returns>
	public static Slice2D SliceFromPoint(Polygon polygon, Vector2f point, float rotation)
	{
		Slice2D slice = Slice2D.Create();

		// Both ends are placed 5e9 units from the point, in opposite directions, so each ray
		// crosses the polygon's boundary.
		polygon.Normalize();

		Vector2f newPoint = new Vector2f(point);
		Vector2f newPoint2 = new Vector2f(point);

		newPoint.Push(rotation, 5000f * 1000000f);
		newPoint2.Push(rotation, -5000f * 1000000f);

		if (!polygon.PointInPoly(point))
		{
            return slice;
		}

		List<Vector2f> listA = polygon.GetListSliceIntersectPoly(new Pair2f(point, newPoint));
		List<Vector2f> listB = polygon.GetListSliceIntersectPoly(new Pair2f(point, newPoint2));

		// The nearest crossing on each ray gives the chord through the point; without a crossing
		// on both sides no cut is made.
		if (listA.Count > 0 && listB.Count > 0)
		{			
			newPoint = VectorList2f.GetListSortedToPoint(listA, point)[0];
			newPoint2 = VectorList2f.GetListSortedToPoint(listB, point)[0];
		}
		else
		{
            return slice;
		}

		List<Pair2f> list = new List<Pair2f>();
		list.Add(new Pair2f(newPoint, newPoint2));		

		slice.AddPolygon(polygon);

		foreach(Pair2f p in list)
		{
			Vector2f newP0 = new Vector2f(p.A);
			Vector2f newP1 = new Vector2f(p.B);

			float angle = Vector2f.Atan2(newP0, newP1);

			// The ends move by LinearSlicer.precision in opposite directions along the chord's
			// angle before the cut is passed to LinearSlicer.Slice.
			newP0.Push(angle, LinearSlicer.precision);
			newP1.Push(angle, -LinearSlicer.precision);		

			List<Polygon> polygons = new List<Polygon>(slice.polygons);	

			foreach(Polygon p2 in polygons)
			{
				Slice2D tempSlice = LinearSlicer.Slice(p2, new Pair2f(newP0, newP1)); 				

				if (tempSlice.polygons.Count > 0)
				{
					foreach(Polygon p3 in tempSlice.polygons)
					{						
						slice.AddPolygon(p3);
					}
					slice.RemovePolygon(p2);
				}
			}
		}

		// If no cut succeeded, only the original remains here, so removing it leaves the result
		// empty.
		slice.RemovePolygon(polygon);
        
		return slice;
	}	
}
