/*
 * Builds Unity components from a Polygon: a triangulated mesh for drawing and a PolygonCollider2D
 * for physics. Both methods reuse any component the GameObject already has and add one only when
 * it is missing.
 */
using System.Collections.Generic;
using UnityEngine;

public class PolygonGenerator2D{
    public static void GenerateMesh(GameObject gameObject, Polygon polygon, Vector2 UVScale)
    {
        if (gameObject.GetComponent<MeshRenderer>() == null)
        {
            gameObject.AddComponent<MeshRenderer>();
        }

        MeshFilter mf = gameObject.GetComponent<MeshFilter>();
        if (mf == null)
        {

            mf = gameObject.AddComponent<MeshFilter>();
        }

        // The mesh is rebuilt from the polygon and UVScale on every call.
        mf.mesh = PolygonTriangulator2D.Triangulate(polygon, UVScale);
    }

    /// <summary>
    /// Generate a creates Polygon collider from a Polygon
    /// </summary>
    public static void GenerateCollider(GameObject gameObject, Polygon polygon)
    {
        PolygonCollider2D pc = gameObject.GetComponent<PolygonCollider2D>();
        if (pc == null)
        {
            pc = gameObject.AddComponent<PolygonCollider2D>();
        }

        List<Vector2> vectors = new List<Vector2>();

        foreach(Vector2f p in polygon.pointsList)
        {
            vectors.Add(p.Get());
        }

        // Path 0 is the outer edge and each hole gets the next index. For example, two holes give
        // pathCount 3 and hole paths 1 and 2. The count is set before any SetPath so those indexes
        // exist.
        pc.pathCount = 1 + polygon.holesList.Count;
        // The collider stays disabled while its paths are rewritten and is enabled only after all
        // of them are set.
        pc.enabled = false;

        pc.SetPath(0, vectors.ToArray());

        if (polygon.holesList.Count > 0)
        {
            int holeId = 1;
            foreach(Polygon holeP in polygon.holesList)
            {
                List<Vector2> vectorsHole = new List<Vector2>();

                foreach(Vector2f p in holeP.pointsList)
                {
                    vectorsHole.Add(p.Get());
                }

                pc.SetPath(holeId, vectorsHole.ToArray());
                holeId++;
            }
        }

        pc.enabled = true;
    }
}
