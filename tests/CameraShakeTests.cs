/*
 * Checks CameraShake: while a shake lasts it moves the camera off the axis, keeping its distance
 * from the origin within 0.4 of the resting 10, and afterwards returns it exactly to rest. The
 * trigger test checks both values set on a zone and the defaults. The seed fixes the random
 * offsets, and five warm-up steps let the camera settle first.
 */
using UnityEngine;
using Xunit;

public class CameraShakeTests : World
{
    readonly CameraShake shake;

    public CameraShakeTests()
    {
        var c = Make("cam", new Vector3(0, 0, -10), typeof(Camera));
        c.tag = "MainCamera";
        var s = c.AddComponent<SmoothCamera2D>();
        s.dampTime = 0;
        s.target = Make("target", Vector3.zero).transform;
        Make<DeviceVibration>(Vector3.zero);
        EngineHost.Seed(3);
        shake = c.AddComponent<CameraShake>();
        EngineHost.Step(5);
    }

    /// <summary>
    /// Counts the steps where x or y is more than 1e-4 away from zero, asserting on every step that
    /// the camera stays near its resting distance.
    /// </summary>
    int Shaking(int frames)
    {
        int moved = 0;
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Step(1);
            var p = shake.transform.position;
            Assert.InRange(p.magnitude, 9.6f, 10.4f);
            if (Mathf.Abs(p.x) > 1e-4f || Mathf.Abs(p.y) > 1e-4f) moved++;
        }
        return moved;
    }

    [Fact]
    public void ShakeOffsetsTheCameraForItsTimeThenStops()
    {
        Assert.Equal(0, Shaking(10));
        shake.Shake(0.3f, 0.01f);
        // An intensity of 0.3 with a decay of 0.01 shakes for about 30 steps.
        Assert.InRange(Shaking(60), 29, 31);
        Assert.Equal(new Vector3(0, 0, -10), shake.transform.position);
    }

    [Fact]
    public void TriggerUsesItsValuesOrTheDefaults()
    {
        var p = Player(Vector3.zero);
        var a = Zone<CameraShakeTrigger>(new Vector3(-5, 0, 0));
        a.shakeIntencity = 0.2f;
        a.shakeDecay = 0.02f;
        Zone<CameraShakeTrigger>(new Vector3(5, 0, 0));
        p.transform.position = new Vector3(5, 0, 0);
        // The zone left at its defaults shakes for about 150 steps, while the one set to (0.2,
        // 0.02) shakes for about 10.
        Assert.InRange(Shaking(200), 149, 151);
        p.transform.position = new Vector3(-5, 0, 0);
        Assert.InRange(Shaking(30), 9, 11);
    }
}
