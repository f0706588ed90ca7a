/*
 * A MonoBehaviour type for the store showcase scroller, with no members.
 */
using UnityEngine;

namespace Main.UIModule
{
    public class StoreShowcaseElementsGroupScroller : MonoBehaviour
    {
    }
}
