// Stands in for NGUI's UIPanel component: holds its depth; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
}
