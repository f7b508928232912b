using UnityEngine;
using DG.Tweening;

/// <summary>
/// Switches between Normal and Use children found in Awake, and can pulse its own scale.
/// </summary>
public class GameUICutNode : MonoBehaviour {
    private GameObject normalGo;
    private GameObject useGo;

    void Awake () {
        normalGo = transform.Find("Normal").gameObject;
        useGo = transform.Find("Use").gameObject;
    }

    public void SetShowUseGo()
    {
        useGo.SetActive(true);
        normalGo.SetActive(false);

        // Kills every tween with id "Tween" and resets the scale so the node does not stay frozen
        // mid-pulse.
        DOTween.Kill("Tween");
        this.transform.localScale = Vector3.one;
    }

    public void Init()
    {
        if(normalGo != null)
                normalGo.SetActive(true);
        if (useGo != null)
            useGo.SetActive(false);
    }

    public void TweenScale()
    {
        this.transform.localScale = Vector3.one;
        // A yoyo with -1 loops repeats forever, scaling x and y between 1 and 1.2 every 0.5
        // seconds.
        DOTween.To(() => transform.localScale, value => transform.localScale = value, new Vector3(1.2f, 1.2f, 1f), 0.5f)
           .SetLoops(-1, LoopType.Yoyo)
           .SetId("Tween");
    }
}
