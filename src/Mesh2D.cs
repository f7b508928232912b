using UnityEngine;

public class Mesh2D : MonoBehaviour
{
    public Material material;
    public string sortingLayerName;
    public int sortingLayerID;
    public int sortingOrder;

    void Start()
    {
        // returns an ActionScript-like Polygon object for us to use
        var p = Polygon.CreateFromCollider(gameObject);

        // generate the mesh using the polygon
        PolygonGenerator2D.GenerateMesh(gameObject, p, Vector2.zero);

        // set the material and sorting order
        if (material != null)
        {
            // Renderer settings apply only when a material is set; the layer ID is assigned after
            // the name, so the ID wins.
            var renderer = GetComponent<MeshRenderer>();
            renderer.material = material;
            renderer.sortingLayerName = sortingLayerName;
            renderer.sortingLayerID = sortingLayerID;
            renderer.sortingOrder = sortingOrder;
        }
    }
}
