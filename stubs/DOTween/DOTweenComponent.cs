// Stands in for DOTween's hidden DOTweenComponent (DG.Tweening.Core): drives the tweens once a
// frame from the engine's frame loop.
using UnityEngine;

namespace DG.Tweening.Core
{
    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update();
        }
    }
}
