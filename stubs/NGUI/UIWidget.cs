// Stands in for NGUI's UIWidget component: a blank widget; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}
