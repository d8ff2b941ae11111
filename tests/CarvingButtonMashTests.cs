/*
 * Tests ButtonMasher: energy decays over time, each new press adds a bonus, and reaching full
 * energy disables the masher and calls MashEnded once on the end script. CarvingSpriteAlpha copies
 * the energy into the sprite's alpha. End counts how many times MashEnded is called.
 */
using UnityEngine;
using Xunit;

public class CarvingButtonMashTests : World
{
    class End : MasherEndSript
    {
        public int calls;
        public override void MashEnded() { calls++; }
    }

    [Fact]
    public void MashingFillsEnergyTheCarvingShowsItAndFullEnds()
    {
        var end = Make<End>(Vector3.zero);
        var g = Make("carving", Vector3.zero, typeof(SpriteRenderer), typeof(ButtonMasher), typeof(CarvingSpriteAlpha));
        var m = g.GetComponent<ButtonMasher>();
        m.currentEnergy = 0.5f;
        m.pressEnergyBonus = 0.1f;
        m.energyDecreaseSpeed = 1;
        m.mashButton = KeyCode.Space;
        m.masherEndScript = end.gameObject;
        EngineHost.Step(10);
        // Ten steps of decay at speed 1 give 0.5 - 10 × 0.02 = 0.3, and the alpha follows.
        Assert.Equal(0.3f, m.currentEnergy, 3);
        Assert.Equal(0.3f, g.GetComponent<SpriteRenderer>().color.a, 3);
        for (int i = 0; i < 40 && m.enabled; i++)
        {
            // Alternates Space and Joystick button 0 every two steps, down then up, so presses of
            // both keys are expected to count.
            EngineHost.SetKey(i % 4 < 2 ? KeyCode.Space : KeyCode.Joystick1Button0, i % 2 == 0);
            EngineHost.Step();
        }
        EngineHost.Step(5);
        Assert.True(!m.enabled && end.calls == 1 && g.GetComponent<SpriteRenderer>().color.a == 1);
    }

    [Fact]
    public void AHeldKeyCountsOnceAndEnergyStopsAtZero()
    {
        var m = Make<ButtonMasher>(Vector3.zero);
        m.currentEnergy = 0.05f;
        m.pressEnergyBonus = 0.5f;
        m.energyDecreaseSpeed = 1;
        m.mashButton = KeyCode.E;
        EngineHost.Step(5);
        // Energy of 0.05 decays to 0 and stays there instead of going negative.
        Assert.Equal(0f, m.currentEnergy);
        EngineHost.SetKey(KeyCode.E, true);
        EngineHost.Step(10);
        // Holding E counts only once: 0 + 0.5 - 10 × 0.02 = 0.3.
        Assert.Equal(0.3f, m.currentEnergy, 3);
    }
}
