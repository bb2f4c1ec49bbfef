// Part of a plain stand-in for the Unity engine: UnityEngine.UI graphics, mesh effects and layout types; they hold their values and draw nothing.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector4 uv0;
    }

    // A UI mesh kept as its triangle stream: one vertex per triangle corner, three per triangle.
    public class VertexHelper
    {
        readonly List<UIVertex> stream = new List<UIVertex>();

        public void AddUIVertexQuad(UIVertex[] q) => stream.AddRange(new[] { q[0], q[1], q[2], q[2], q[3], q[0] });
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(this.stream);
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public Graphic graphic => GetComponent<Graphic>();
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : UIBehaviour { }
    public class Outline : Shadow { }

    public class Mask : UIBehaviour { }
    public class ScrollRect : UIBehaviour { }
    public class CanvasScaler : UIBehaviour { }
    public class GraphicRaycaster : UIBehaviour { }

    public class HorizontalLayoutGroup : UIBehaviour { }
    public class VerticalLayoutGroup : UIBehaviour { }
    public class GridLayoutGroup : UIBehaviour { }
}
