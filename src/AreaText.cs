/*
 * Caches this object's UI Text and stores a target transform that callers set and read back.
 */
using UnityEngine;
using UnityEngine.UI;


public class AreaText : MonoBehaviour {

    private Text textPercent;
    private Transform targetTrans;

    private void Awake()
    {
        textPercent = this.GetComponent<Text>();
    }

    public void SetTargetPiece(GameObject target)
    {
        targetTrans = target.transform;
    }

    public Transform GetTargetPiece()
    {
        return targetTrans;
    }

    public Text GetText()
    {
        // Fetches and caches the Text if Awake has not run yet.
        return textPercent ?? (textPercent = this.GetComponent<Text>());
    }

}
