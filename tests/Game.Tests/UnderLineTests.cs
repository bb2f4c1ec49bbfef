using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnderLineTests : GameTest
{
    static UIVertex V(float x, float y) => new UIVertex { position = new Vector3(x, y) };

    /// <summary>Two glyph quads, the second one lower and further right.</summary>
    static VertexHelper Glyphs()
    {
        var vh = new VertexHelper();
        vh.AddUIVertexQuad(new[] { V(0, 0), V(10, 0), V(10, 5), V(0, 5) });
        vh.AddUIVertexQuad(new[] { V(12, -3), V(20, -3), V(20, 6), V(12, 6) });
        return vh;
    }

    static UGUIUnderLine Label() => Node("Label", null, typeof(Text), typeof(UGUIUnderLine)).GetComponent<UGUIUnderLine>();

    [Fact]
    public void UnderLineIsOneQuadTwoToFourUnitsBelowTheLowestVertexAcrossAllInTheGraphicsColour()
    {
        UGUIUnderLine line = Label();
        line.GetComponent<Text>().color = Color.red;
        VertexHelper vh = Glyphs();

        line.ModifyMesh(vh);

        Assert.Equal(12, vh.currentVertCount);
        Assert.Equal(18, vh.currentIndexCount);
        UIVertex[] quad = Enumerable.Range(8, 4).Select(i => { var v = new UIVertex(); vh.PopulateUIVertex(ref v, i); return v; }).ToArray();
        Assert.Equal(new[] { new Vector3(0, -5), new Vector3(20, -5), new Vector3(20, -7), new Vector3(0, -7) }, quad.Select(v => v.position));
        Assert.All(quad, v => Assert.Equal((Color32)Color.red, v.color));
    }

    [Fact]
    public void UnderLineAddsNothingWithoutVerticesOrWhenDisabled()
    {
        UGUIUnderLine line = Label();
        var empty = new VertexHelper();
        line.ModifyMesh(empty);
        Assert.Equal(0, empty.currentVertCount);

        line.enabled = false;
        VertexHelper vh = Glyphs();
        line.ModifyMesh(vh);
        Assert.Equal(8, vh.currentVertCount);
    }
}
