// Stand-in for UnityEditor.EditorGUILayout (plain, not Unity): IntField takes a layout row and gives back what the host typed into the field of that label.
using UnityEngine;

namespace UnityEditor
{
    public static class EditorGUILayout
    {
        private static string typedLabel;
        private static int typedValue;

        // Host: the next IntField with this label gives this value, once.
        public static void Type(string label, int value)
        {
            typedLabel = label;
            typedValue = value;
        }

        public static int IntField(string label, int value)
        {
            GUILayout.Label(label);
            if (label != typedLabel)
            {
                return value;
            }
            typedLabel = null;
            return typedValue;
        }
    }
}
