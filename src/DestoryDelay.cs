/*
 * Destroys its GameObject delayTime seconds after the object starts.
 */
using UnityEngine;

public class DestoryDelay : MonoBehaviour
{
    public float delayTime = 5f;
    void Start()
    {
        Destroy(this.gameObject, delayTime);
    }
}
