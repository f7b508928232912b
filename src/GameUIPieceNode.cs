using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Shows one of three child states, Normal, Use and Wrong, found by name in Awake. Init resets to
/// Normal at scale 1, ShowWrong flashes Wrong and pulses the scale, and SetShowUseGo switches to
/// Use.
/// </summary>
public class GameUIPieceNode : MonoBehaviour {
    private GameObject normalGo;
    private GameObject useGo;
    private GameObject wrongGo;

    void Awake () {
        normalGo = transform.Find("Normal").gameObject;
        useGo = transform.Find("Use").gameObject;
        wrongGo = transform.Find("Wrong").gameObject;
    }

    public void Init()
    {
        if (normalGo != null)
            normalGo.SetActive(true);
        if (useGo != null)
            useGo.SetActive(false);
        if (wrongGo != null)
            wrongGo.SetActive(false);

        this.transform.localScale = Vector3.one;
    }

    public void ShowWrong()
    {
        
        if (useGo != null)
            useGo.SetActive(false);
        if (normalGo != null)
            normalGo.SetActive(true);

        if (wrongGo != null)
        {
            wrongGo.SetActive(true);
            // Starts fully transparent so the first tween leg fades Wrong in from alpha 0.
            wrongGo.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            // Five 0.2-second yoyo legs run alpha from 0 to 1 and back, and the odd count ends on
            // opaque white after 1 second.
            DOTween.To(() => wrongGo.GetComponent<Image>().color, value => wrongGo.GetComponent<Image>().color = value, Color.white, 0.2f)
                .SetLoops(5, LoopType.Yoyo);
        }

        this.transform.localScale = Vector3.one;
        // Uses the same five-leg yoyo, so the scale ends at 1.2; of this class's methods, only
        // Init restores it to 1.
        DOTween.To(() => transform.localScale, value => transform.localScale = value, new Vector3(1.2f, 1.2f, 1.2f), 0.2f)
          .SetLoops(5, LoopType.Yoyo);
    }

    public void SetShowUseGo()
    {
        if (useGo != null)
            useGo.SetActive(true);
        if (wrongGo != null)
            wrongGo.SetActive(false);
        if (normalGo != null)
            normalGo.SetActive(false);
    }
}
