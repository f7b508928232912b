using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour of its own; it only marks the challenge continue panel.
/// </summary>
public class ChallengeContinueUI : MonoBehaviour
{
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
