/*
 * Turns a SpriteRenderer into a textured mesh shaped by the object's collider. It also makes a
 * scan clone and a gray look from that mesh. Update does the conversion over two frames. First it
 * copies the sprite's texture, color, size and sorting into fields and destroys the renderer. When
 * no renderer is found, it builds the mesh and material from those fields. SetFlash and SetGray
 * expect a MeshRenderer and the stored texture.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteMesh2D : MonoBehaviour{
    public Texture2D texture;
    public Color color;
    public Vector2 scale;

    [SerializeField] private string sortingLayerName;
    [SerializeField] private int sortingLayerID;
    [SerializeField] private int sortingOrder;
    /// <summary>
    /// Set once the mesh is built, so Update does no further work.
    /// </summary>
    private bool added = false;
    
    private void Update () {
        if (!added)
        {
            SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
            if (spriteRenderer == null)
            {
                // With neither a SpriteRenderer nor a texture, nothing is built, and the check
                // repeats every frame.
                if (texture != null)
                {
                    added = true;
                    PolygonGenerator2D.GenerateMesh(gameObject,Polygon.CreateFromCollider(gameObject), scale);
                    var meshRenderer = GetComponent<MeshRenderer>();
                    if (meshRenderer == null)
                    {
                        meshRenderer = gameObject.AddComponent<MeshRenderer>();
                    }
                    Material material = new Material(Shader.Find("Sprites/Default"));
                    material.mainTexture = texture;
                    material.color = color; 
                    meshRenderer.material = material;
                    meshRenderer.sortingLayerName = sortingLayerName;
                    meshRenderer.sortingLayerID = sortingLayerID;
                    meshRenderer.sortingOrder = sortingOrder;
                }
            }
            else
            {
                texture = spriteRenderer.sprite.texture;
                color = spriteRenderer.color;
                // The world size comes from pixel size divided by pixelsPerUnit. For example, 256
                // by 128 pixels at 100 gives a scale of 2.56 by 1.28.
                scale = new Vector2(spriteRenderer.sprite.rect.width / spriteRenderer.sprite.pixelsPerUnit, 
                    spriteRenderer.sprite.rect.height / spriteRenderer.sprite.pixelsPerUnit);
                sortingLayerID = spriteRenderer.sortingLayerID;
                sortingLayerName = spriteRenderer.sortingLayerName;
                sortingOrder = spriteRenderer.sortingOrder;
                // The mesh is built on a later Update, once GetComponent no longer finds this
                // renderer.
                Destroy(spriteRenderer);
            }
        }
    }

    public void SetFlash(float percent,float angle)
    {
        GameObject newSprite = Instantiate(this.gameObject);
        // Needs an object named "ScanObjects" in the scene to act as the clone's parent.
        newSprite.transform.SetParent(GameObject.Find("ScanObjects").transform);
        newSprite.transform.localPosition = this.gameObject.transform.localPosition;
        newSprite.transform.localRotation = this.gameObject.transform.localRotation;
        StartCoroutine(ChangeMaterial(newSprite,percent,angle));
    }

    System.Collections.IEnumerator ChangeMaterial( GameObject newSprite ,float percent,float angle)
    {
        // Waits one frame before the clone's MeshRenderer gets its new material.
        yield return null;
        newSprite.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Material/saomiao");
        // For example, angle 90 sets the value to 270.
        newSprite.GetComponent<MeshRenderer>().material.SetFloat("_jiaodu", 360 - angle);
        UvMove uvMove = newSprite.AddComponent<UvMove>();
        if (percent<0)
        {
            percent = 0;
        }
        // A negative percent is clamped to 0, so the running time ranges from 0 upward. For
        // example, percent 0.5 gives 0.37.
        uvMove.SetRunningTime(0.74f*percent);
        Common.PlaySoundEffect("SFX:scan");
        // The end sound plays 0.64 seconds after the start sound.
        yield return new WaitForSeconds(0.64f);
        Common.PlaySoundEffect("SFX:scanEnd");
    }

    public void SetGray()
    {
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        if (meshRenderer == null)
        {
            meshRenderer = gameObject.AddComponent<MeshRenderer>();
        }
        meshRenderer.material =  Resources.Load<Material>("Material/GraySprite");
        // The stored texture is put on the gray material, so it must already be copied from the
        // sprite or assigned.
        meshRenderer.material.mainTexture = texture;
    }
}
