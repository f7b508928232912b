// Stands in for the missing part of the 2D slicing asset: Slicer2D, the component that makes an
// object sliceable, and the cut of every sliceable object a segment crosses.
using System.Collections.Generic;
using UnityEngine;

public class Slicer2D : MonoBehaviour
{
    /// <summary>
    /// How many pieces LinearSlicerExtended.Explode aims for.
    /// </summary>
    public static int explosionPieces = 15;

    /// <summary>
    /// The live sliceable objects, in the order they were enabled.
    /// </summary>
    private static List<Slicer2D> sliceables = new List<Slicer2D>();

    /// <summary>
    /// The layer id (0-9) a Slice2DLayer of type Selected must have on to cut this object.
    /// </summary>
    public int slicingLayer = 0;

    /// <summary>
    /// The name pieces are named after: the first object's name, kept through later cuts.
    /// </summary>
    private string baseName;

    private void OnEnable()
    {
        if (!sliceables.Contains(this))
        {
            sliceables.Add(this);
        }
    }

    private void OnDisable()
    {
        sliceables.Remove(this);
    }

    private void OnDestroy()
    {
        sliceables.Remove(this);
    }

    /// <summary>
    /// The collider's outline in world space.
    /// </summary>
    public Polygon GetPolygonToSlice()
    {
        return Polygon.CreateFromCollider(gameObject).ToWorldSpace(transform);
    }

    /// <summary>
    /// Cuts every sliceable object of the layer that the segment crosses right through. Each piece
    /// becomes a new object under the original's parent and the original is destroyed. Returns
    /// one Slice2D (the pieces in world space) per object cut.
    /// </summary>
    public static List<Slice2D> LinearSliceAll(Pair2f slice, Slice2DLayer layer)
    {
        List<Slice2D> result = new List<Slice2D>();
        // Objects destroyed without OnDisable (a dropped scene) compare equal to null.
        sliceables.RemoveAll(slicer => slicer == null);
        // Pieces made during this call join the list but are not cut by it.
        foreach (Slicer2D slicer in new List<Slicer2D>(sliceables))
        {
            if (slicer == null || !sliceables.Contains(slicer))
            {
                continue;
            }
            if (layer.GetLayerType() == Slice2DLayer.Type.Selected && !layer.GetLayerState(slicer.slicingLayer))
            {
                continue;
            }
            Slice2D pieces = slicer.LinearSlice(slice);
            if (pieces.polygons.Count > 0)
            {
                result.Add(pieces);
            }
        }
        return result;
    }

    private Slice2D LinearSlice(Pair2f slice)
    {
        Slice2D result = LinearSlicer.Slice(GetPolygonToSlice(), slice);
        if (result.polygons.Count == 0)
        {
            return result;
        }
        // Leaves the sliceable set at once; the object itself goes at the end of the frame.
        sliceables.Remove(this);
        foreach (Polygon polygon in result.polygons)
        {
            CreatePiece(polygon);
        }
        Destroy(gameObject);
        return result;
    }

    /// <summary>
    /// A new object in the original's place carrying the piece's outline on its collider, a mesh,
    /// and the original's Slicer2D, SpriteMesh2D and ColliderLineRenderer2D settings.
    /// </summary>
    private void CreatePiece(Polygon worldPolygon)
    {
        if (baseName == null)
        {
            baseName = gameObject.name;
        }
        GameObject piece = new GameObject(GetPieceName(transform.parent));
        piece.transform.SetParent(transform.parent, false);
        piece.transform.localPosition = transform.localPosition;
        piece.transform.localRotation = transform.localRotation;
        piece.transform.localScale = transform.localScale;

        Polygon polygon = new Polygon();
        foreach (Vector2f point in worldPolygon.pointsList)
        {
            polygon.pointsList.Add(ToLocal(point));
        }
        foreach (Polygon worldHole in worldPolygon.holesList)
        {
            Polygon hole = new Polygon();
            foreach (Vector2f point in worldHole.pointsList)
            {
                hole.pointsList.Add(ToLocal(point));
            }
            polygon.holesList.Add(hole);
        }

        SpriteMesh2D spriteMesh = FindComponent<SpriteMesh2D>();
        PolygonGenerator2D.GenerateCollider(piece, polygon);
        PolygonGenerator2D.GenerateMesh(piece, polygon, spriteMesh != null ? spriteMesh.scale : Vector2.zero);

        Slicer2D slicer = piece.AddComponent<Slicer2D>();
        slicer.slicingLayer = slicingLayer;
        slicer.baseName = baseName;

        SpriteMesh2D pieceSpriteMesh = piece.AddComponent<SpriteMesh2D>();
        if (spriteMesh != null)
        {
            pieceSpriteMesh.texture = spriteMesh.texture;
            pieceSpriteMesh.color = spriteMesh.color;
            pieceSpriteMesh.scale = spriteMesh.scale;
        }

        ColliderLineRenderer2D lineRenderer = FindComponent<ColliderLineRenderer2D>();
        ColliderLineRenderer2D pieceLineRenderer = piece.AddComponent<ColliderLineRenderer2D>();
        if (lineRenderer != null)
        {
            pieceLineRenderer.color = lineRenderer.color;
            pieceLineRenderer.lineWidth = lineRenderer.lineWidth;
            pieceLineRenderer.smooth = lineRenderer.smooth;
            pieceLineRenderer.renderOutline = lineRenderer.renderOutline;
        }
    }

    private Vector2f ToLocal(Vector2f point)
    {
        return new Vector2f(transform.InverseTransformPoint(new Vector3(point.GetX(), point.GetY(), 0f)));
    }

    /// <summary>
    /// The component when this object has one, without adding it.
    /// </summary>
    private T FindComponent<T>() where T : Component
    {
        T[] components = GetComponents<T>();
        return components.Length > 0 ? components[0] : null;
    }

    /// <summary>
    /// The base name with the first number no sibling has taken: "Name (1)", "Name (2)", ...
    /// </summary>
    private string GetPieceName(Transform parent)
    {
        for (int n = 1; ; n++)
        {
            string name = baseName + " (" + n + ")";
            bool taken = false;
            for (int i = 0; parent != null && i < parent.childCount && !taken; i++)
            {
                taken = parent.GetChild(i).name == name;
            }
            if (!taken)
            {
                return name;
            }
        }
    }
}
