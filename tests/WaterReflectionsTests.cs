/*
 * Checks that two ReflectionQuad and ReflectionCamera pairs, which start out sharing one render
 * texture and one material, each end up with their own. After one step each camera's texture is a
 * new one of the same width, set as _Background on its own quad's material, while the shared
 * material stays unset. Each camera is also sized to its quad and moved over it.
 */
using UnityEngine;
using Xunit;

public class WaterReflectionsTests : World
{
    [Fact]
    public void EachReflectionGetsItsOwnTextureOnItsQuad()
    {
        var template = new RenderTexture(256, 128, 0);
        var shared = new Material((Shader)null);
        var cams = new Camera[2];
        var quads = new ReflectionQuad[2];
        for (int i = 0; i < 2; i++)
        {
            quads[i] = Make("quad", new Vector3(10 * i + 4, -3, 0), typeof(MeshRenderer)).AddComponent<ReflectionQuad>();
            quads[i].GetComponent<MeshRenderer>().sharedMaterial = shared;
            quads[i].transform.localScale = new Vector3(8, 2, 1);
            quads[i].yCoeff = 1.5f;
            cams[i] = Make<Camera>(new Vector3(0, 7, -10));
            cams[i].targetTexture = template;
            cams[i].gameObject.AddComponent<ReflectionCamera>().reflectionQuad = quads[i];
            quads[i].reflectionCamera = cams[i];
        }
        EngineHost.Step();
        Assert.NotSame(cams[0].targetTexture, cams[1].targetTexture);
        Assert.Null(shared.GetTexture("_Background"));
        for (int i = 0; i < 2; i++)
        {
            // Reading material, unlike sharedMaterial, gives the renderer its own material
            // instance, so the shared one can stay empty.
            var mat = quads[i].GetComponent<MeshRenderer>().material;
            Assert.NotSame(template, cams[i].targetTexture);
            Assert.Equal(256, cams[i].targetTexture.width);
            Assert.Same(cams[i].targetTexture, mat.GetTexture("_Background"));
            // The quad is 8 wide and 2 tall with yCoeff 1.5: aspect 8/(2 × 1.5) = 8/3, and
            // orthographic size 2 × 1.5 / 2 = 1.5.
            Assert.Equal(1.5f, cams[i].orthographicSize, 4);
            Assert.Equal(8f / 3f, cams[i].aspect, 4);
            // The camera takes the quad's x (4 or 14) and keeps its own y of 7 and z of -10.
            Assert.Equal(new Vector3(10 * i + 4, 7, -10), cams[i].transform.position);
        }
    }
}
