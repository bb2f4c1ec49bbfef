/*
 * Draws an underline by adding a quad in the graphic's color just below the lowest point of the
 * existing mesh, spanning its full width.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/UnderLine", 14)]
    public class UGUIUnderLine : BaseMeshEffect
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }

            List<UIVertex> vertexList = new List<UIVertex>();
            vh.GetUIVertexStream(vertexList);

            // An empty stream has no bounds, so this avoids a quad built from the float extremes.
            if (vertexList.Count == 0)
            {
                return;
            }

            // The bounds start at opposite extremes so the first vertex sets both.
            Vector2 max = Vector2.one * float.MinValue;
            Vector2 min = Vector2.one * float.MaxValue;
            for (var i = 0; i < vertexList.Count; ++i)
            {
                max = Vector2.Max(max, vertexList[i].position);
                min = Vector2.Min(min, vertexList[i].position);
            }

            UIVertex[] v = new UIVertex[4];

            v[0].color = graphic.color;
            // Corners run top-left, top-right, bottom-right, bottom-left; with min.y = 10 the band
            // spans y 8 down to 6.
            v[0].position = new Vector2(min.x, min.y - 2);
            v[0].uv0 = Vector2.zero;

            v[1].color = graphic.color;
            v[1].position = new Vector2(max.x, min.y - 2);
            v[1].uv0 = Vector2.zero;

            v[2].color = graphic.color;
            v[2].position = new Vector2(max.x, min.y - 4);
            v[2].uv0 = Vector2.zero;

            v[3].color = graphic.color;
            v[3].position = new Vector2(min.x, min.y - 4);
            v[3].uv0 = Vector2.zero;

            // The quad is added alongside the existing mesh, which stays unchanged.
            vh.AddUIVertexQuad(v);

        }
    }


}
