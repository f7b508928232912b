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
            // Renderer settings apply only when a material is set; a layer ID left at zero leaves
            // the layer to the name.
            var renderer = GetComponent<MeshRenderer>();
            renderer.material = material;
            renderer.sortingLayerName = sortingLayerName;
            if (sortingLayerID != 0) renderer.sortingLayerID = sortingLayerID;
            renderer.sortingOrder = sortingOrder;
        }
    }
}
