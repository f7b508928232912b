using UnityEngine;

/// <summary>
/// The scan sweep over a level's picture: slides the texture of the object's material at one
/// full width per 0.74 s and stops once the running time is spent.
/// </summary>
public class UvMove : MonoBehaviour
{
    private const float FullSweepTime = 0.74f;

    private float _runningTime = 0f;
    private float _time = 0f;

    public void SetRunningTime(float runningTime)
    {
        _runningTime = runningTime;
        _time = 0f;
    }

    void Update()
    {
        if (_time >= _runningTime)
        {
            return;
        }
        _time = Mathf.Min(_time + Time.deltaTime, _runningTime);

        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        if (meshRenderer != null)
        {
            meshRenderer.material.mainTextureOffset = new Vector2(_time / FullSweepTime, 0f);
        }
    }
}
