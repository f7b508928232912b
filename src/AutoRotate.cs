/*
 * Rotates this object each frame by speed degrees per second per axis.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    public Vector3 speed;

    private void Update()
    {
        this.transform.Rotate(this.speed * Time.deltaTime);
    }
}
