// Stands in for Spine's SkeletonAnimation component (namespace Spine.Unity): owns an
// AnimationState and moves it on with the engine's scaled clock while active. Nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        private Spine.AnimationState animationState;

        public Spine.AnimationState AnimationState
        {
            get
            {
                if (animationState == null)
                {
                    animationState = new Spine.AnimationState();
                }
                return animationState;
            }
        }

        public Spine.AnimationState state
        {
            get { return AnimationState; }
        }

        private void Update()
        {
            AnimationState.Update(Time.deltaTime);
        }
    }
}
