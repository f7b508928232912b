// Stands in for Spine's SkeletonAnimator component and its MecanimTranslator (namespace
// Spine.Unity): the translator hands on the Animator of the same object. Nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimator : MonoBehaviour
    {
        private MecanimTranslator translator;

        public MecanimTranslator Translator
        {
            get
            {
                if (translator == null)
                {
                    translator = new MecanimTranslator(GetComponent<Animator>());
                }
                return translator;
            }
        }

        public class MecanimTranslator
        {
            private readonly Animator animator;

            internal MecanimTranslator(Animator animator)
            {
                this.animator = animator;
            }

            public Animator Animator
            {
                get { return animator; }
            }
        }
    }
}
