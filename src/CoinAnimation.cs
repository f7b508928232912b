using System.Collections;
using UnityEngine;
using System;

/// <summary>
/// 金币动画
/// </summary>
public class CoinAnimation : MonoBehaviour
{
    private System.Action OnEnd;
    public float Duration = 0.5f;

    public void Play(Vector3 startLocal, Vector3 endLocal, System.Action onEnd = null)
    {
        this.OnEnd = onEnd;
        // Spreads icons up to 100 local units around the start so several spawned together do not
        // stack.
        startLocal += (Vector3)UnityEngine.Random.insideUnitCircle * 100f;  // 起始位置添加一定的随机范围 
        startLocal.z = 0;
        endLocal.z = 0;
        this.transform.localPosition = startLocal;

        StartCoroutine(this._Motion(startLocal, endLocal));
    }

    private IEnumerator _Motion(Vector3 start, Vector3 end)
    {
        float time = 0f;
        yield return new WaitWhile(() =>
            {
                this.transform.localPosition = Vector3.Lerp(start, end, time / Duration);
                // Advances by frame time; the lerp value is checked before time is added, so the
                // last frame may stop short of endLocal.
                time += Time.deltaTime;
                return time < Duration;
            });
        if (this.OnEnd != null)
            this.OnEnd();
        // Runs after the callback and just before the object is destroyed, once per icon.
        Common.PlaySoundEffect("SFX:getCoins");
        Destroy(gameObject);
    }
}
