// Stands in for SuperScrollView's LoopListViewItem2 component: one item of a LoopListView2.
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListViewItem2 : MonoBehaviour
    {
        /// <summary>
        /// Left to the game: set once it has initialised the item.
        /// </summary>
        public bool IsInitHandlerCalled { get; set; }
    }
}
