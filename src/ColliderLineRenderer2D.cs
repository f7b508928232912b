/*
 * Draws the object's 2D collider shape with Max2D on every render pass. It draws either the whole
 * polygon outline or, when outline is off, the slicing lines a caller has set against that
 * polygon. Nothing is drawn if there are no slicing lines.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 线段渲染
/// </summary>
public class ColliderLineRenderer2D : MonoBehaviour
{
    public Color color = Color.white;
    public float lineWidth = 1; // pixel
    public bool smooth;
    public bool renderOutline;

    /// <summary>
    /// Added to the transform's z when drawing, so lines sit at a depth 0.001 below the object's z.
    /// </summary>
    private float lineOffset = -0.001f;
    private Polygon poly = new Polygon();
    private List<Pair2f> _slicingLines = new List<Pair2f>();

    public void Start()
    {
        // The polygon is built once here; each frame only converts it to world space, so the
        // drawing follows the object as it moves.
        poly = Polygon.CreateFromCollider(gameObject);
        _slicingLines.Clear();
    }
    
    public void SetSlicingLine(List<Pair2f> slicingLines)
    {
        // Keeps the caller's list itself, not a copy, so ClearSlicingLine also empties that list.
        _slicingLines = slicingLines;
    }
    
    public void ClearSlicingLine()
    {
        _slicingLines.Clear();
    }
    

    public void OnRenderObject()
    {
        Max2D.SetColor(color);
        Max2D.SetSmooth(smooth);
        Max2D.SetBorder(false);
        if (renderOutline)
        {
            // Width is halved before drawing, e.g. lineWidth 4 draws at 2.
            Max2D.SetLineWidth(lineWidth* 0.5f);
            Max2D.DrawPolygon(poly.ToWorldSpace(transform), transform.position.z + lineOffset);
        }
        else
        {
            if (_slicingLines.Count == 0) return;
            Max2D.SetLineWidth(lineWidth* 0.5f);
            Max2D.DrawPolygonCuttingLine(poly.ToWorldSpace(transform), _slicingLines, transform.position.z + lineOffset);
        }
    }
}
