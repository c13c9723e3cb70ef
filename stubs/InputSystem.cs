// Stand-in for Unity's Input System: the mouse position, which the example and the tests set.
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public class Mouse
    {
        /// <summary>
        /// Never null here, unlike Unity without a mouse.
        /// </summary>
        public static Mouse current = new();
        public Vector2Control position = new();
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public class Vector2Control
    {
        public Vector2 value;

        public Vector2 ReadValue() => value;
    }
}
