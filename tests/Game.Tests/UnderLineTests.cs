/*
 * Checks that UGUIUnderLine.ModifyMesh appends one underline quad to a text mesh. Glyphs builds
 * two sample glyph quads, and Stream flattens the mesh into triangle corners, six per quad, so
 * quad counts can be read from list lengths.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnderLineTests : GameTest
{
    static UIVertex V(float x, float y) => new UIVertex { position = new Vector3(x, y, 0) };

    /// <summary>Two glyph quads, the second one lower and further right.</summary>
    static VertexHelper Glyphs()
    {
        var vh = new VertexHelper();
        vh.AddUIVertexQuad(new[] { V(0, 0), V(10, 0), V(10, 5), V(0, 5) });
        vh.AddUIVertexQuad(new[] { V(12, -3), V(20, -3), V(20, 6), V(12, 6) });
        return vh;
    }

    /// <summary>The mesh as triangle corners, six per quad.</summary>
    static List<UIVertex> Stream(VertexHelper vh)
    {
        var s = new List<UIVertex>();
        vh.GetUIVertexStream(s);
        return s;
    }

    static UGUIUnderLine Label() => Node("Label", null, typeof(Text), typeof(UGUIUnderLine)).GetComponent<UGUIUnderLine>();

    [Fact]
    public void UnderLineIsOneQuadTwoToFourUnitsBelowTheLowestVertexAcrossAllInTheGraphicsColour()
    {
        UGUIUnderLine line = Label();
        line.GetComponent<Text>().color = Color.red;
        VertexHelper vh = Glyphs();

        line.ModifyMesh(vh);

        List<UIVertex> s = Stream(vh);
        // Two glyph quads plus the one underline quad make 18 corners.
        Assert.Equal(18, s.Count);
        // The third quad's corners are its triangles' 0, 1, 2 and 4.
        UIVertex[] quad = new[] { s[12], s[13], s[14], s[16] };
        // The lowest vertex is y -3 from the second glyph, so the line runs from -5 down to -7 and
        // from x 0 to 20, the leftmost and rightmost glyph vertices.
        Assert.Equal(new[] { new Vector3(0, -5, 0), new Vector3(20, -5, 0), new Vector3(20, -7, 0), new Vector3(0, -7, 0) }, quad.Select(v => v.position));
        Assert.All(quad, v => Assert.Equal((Color32)Color.red, v.color));
    }

    [Fact]
    public void UnderLineAddsNothingWithoutVerticesOrWhenDisabled()
    {
        UGUIUnderLine line = Label();
        var empty = new VertexHelper();
        line.ModifyMesh(empty);
        // With no vertices there is no lowest point, and no quad is added.
        Assert.Empty(Stream(empty));

        line.enabled = false;
        VertexHelper vh = Glyphs();
        line.ModifyMesh(vh);
        // While disabled, only the two glyph quads' 12 corners remain.
        Assert.Equal(12, Stream(vh).Count);
    }
}
