// Stands in for NGUI's UICamera component: holds whether it allows multi-touch.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public bool allowMultiTouch = true;
}
