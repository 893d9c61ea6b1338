// Stand-in for the Unity engine (UnityEngine), which cannot be had here: the immediate-mode GUI.
// Nothing is rendered: each element drawn in a frame is kept with its screen rect (as placed by
// GUI.matrix and the open groups, clipped by them), and a button takes the frame's click.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { ScaleToFit }

    public static class GUI
    {
        public struct Element
        {
            /// <summary>"button", "texture" or "label".</summary>
            public string kind;
            /// <summary>The label, or the texture's name.</summary>
            public string text;
            /// <summary>Screen pixels, y down.</summary>
            public Rect rect;
        }

        /// <summary>What the last frame drew, in order.</summary>
        public static readonly List<Element> drawn = new List<Element>();
        public static GUISkin skin;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        static readonly Stack<Rect> groups = new Stack<Rect>();

        /// <summary>Each script's OnGUI starts with no group and the identity matrix.</summary>
        internal static void Reset()
        {
            matrix = Matrix4x4.identity;
            groups.Clear();
        }

        /// <summary>The rect moved into the open group and clipped by it, still in GUI space.</summary>
        static Rect InGroup(Rect r)
        {
            if (groups.Count == 0) return r;
            Rect g = groups.Peek();
            float x = g.x + r.x, y = g.y + r.y;
            float x0 = System.Math.Max(x, g.x), y0 = System.Math.Max(y, g.y);
            float x1 = System.Math.Min(x + r.width, g.xMax), y1 = System.Math.Min(y + r.height, g.yMax);
            return new Rect(x0, y0, System.Math.Max(0, x1 - x0), System.Math.Max(0, y1 - y0));
        }

        static Rect Place(string kind, string text, Rect position)
        {
            Rect r = InGroup(position);
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0));
            Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
            drawn.Add(new Element { kind = kind, text = text, rect = screen });
            return screen;
        }

        static string Name(Texture image) { return image == null ? "(none)" : image.name; }

        public static bool Button(Rect position, string text) { return Input.TakeClick(Place("button", text, position)); }

        public static bool Button(Rect position, Texture image) { return Input.TakeClick(Place("button", Name(image), position)); }

        public static void DrawTexture(Rect position, Texture image) { Place("texture", Name(image), position); }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }

        public static void Label(Rect position, string text) { Place("label", text, position); }

        public static void BeginGroup(Rect position) { groups.Push(InGroup(position)); }

        public static void EndGroup() { groups.Pop(); }
    }
}
