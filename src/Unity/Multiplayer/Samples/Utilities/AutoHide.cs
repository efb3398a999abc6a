/*
 * Declares a MonoBehaviour component with no members, so attaching it adds no behavior.
 */
using UnityEngine;

namespace Unity.Multiplayer.Samples.Utilities
{
    public class AutoHide : MonoBehaviour
    {
    }
}
