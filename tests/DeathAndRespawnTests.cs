/*
 * Tests death. A KillSpawn zone sends the player back to the last spawn point, plays the death
 * effect, shows its hint later, and replaces cloned objects; an immunity zone and an active force
 * field prevent the kill. Scene registers and loads a scene that builds the effect animator, the
 * hint text, empty translations and the marked player with MoosemanDeath, adds whatever the test
 * supplies, then steps once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DeathAndRespawnTests : World
{
    GameObject p;
    MoosemanDeath death;
    Animator effect;
    Text hint;

    void Scene(System.Action more)
    {
        EngineHost.RegisterScene("game", 2, () =>
        {
            effect = Make<Animator>(Vector3.zero);
            var de = effect.gameObject.AddComponent<DeathEffect>();
            de.audioSource = effect.gameObject.AddComponent<AudioSource>();
            de.hint = hint = Make<Text>(Vector3.zero);
            Make<TranslationEngine>(Vector3.zero).entries = new LocalizedString[0];
            p = Player(Vector3.zero);
            p.AddComponent<MoosemanMarker>();
            death = p.AddComponent<MoosemanDeath>();
            more();
        });
        SceneManager.LoadScene("game");
        EngineHost.Step(1);
    }

    [Fact]
    public void KillZoneReapsToSpawnWithHintAndClonesReturn()
    {
        GameObject holder = null, chud = null;
        Scene(() =>
        {
            var kill = Zone<KillSpawn>(new Vector3(3, 0, 0));
            kill.hintTexts = new[] { "Jump!" };
            kill.killHintOffset = 1;
            holder = Make("chuds", Vector3.zero);
            chud = Make<GameObjectSpawnCloneBehaviour>(new Vector3(8, 0, 0)).gameObject;
            chud.GetComponent<GameObjectSpawnCloneBehaviour>().prototype = chud;
            chud.transform.SetParent(holder.transform);
            death.lastSpawnPoint = Make<SpawnPoint>(new Vector3(-5, 0, 0));
        });
        p.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        EngineHost.Step(25);
        // Moving at 10 for 25 steps reaches the zone at x=3 and ends back near the spawn at x=-5.
        Assert.InRange(p.transform.position.x, -5f, -1f);
        Assert.True(effect.GetBool("Play"));
        // The hint is still empty straight after death and appears later.
        Assert.Equal("", hint.text);
        // The original clone has been destroyed, and a new copy is active under the holder.
        Assert.True(chud == null);
        var back = holder.transform.GetChild(0).gameObject;
        Assert.True(back.activeSelf);
        EngineHost.Step(40);
        Assert.Equal("Jump!", hint.text);
        Assert.True(back == null);
        // By now that copy is gone too, and the holder has two children.
        Assert.Equal(2, holder.transform.childCount);
        death.CleanSubscribers(); // static set: leave no destroyed subscribers to later tests
    }

    [Fact]
    public void ImmunityAndForceFieldSpare()
    {
        KillSpawn fieldSafe = null;
        Scene(() =>
        {
            // An immunity zone of size 8 covers the kill zone at the same spot, so the player
            // standing there is spared.
            Zone<LizardDeathImmunityTrigger>(new Vector3(3, 0, 0), 8);
            Zone<KillSpawn>(new Vector3(3, 0, 0)).hintTexts = new string[0];
            fieldSafe = Make<KillSpawn>(Vector3.zero);
            fieldSafe.hintTexts = new string[0];
            fieldSafe.doNotKillWithForcefield = true;
        });
        p.transform.position = new Vector3(3, 0, 0);
        EngineHost.Step(2);
        Assert.Equal(3f, p.transform.position.x);
        death.immuneToDeath = false;
        var field = Make<MoosemanForceFieldController>(Vector3.zero);
        field.ForceFieldActivated = true;
        // Trigger is called directly: with the field active the player stays at x=3, and without
        // it the player is moved to the origin.
        fieldSafe.Trigger();
        Assert.Equal(3f, p.transform.position.x);
        field.ForceFieldActivated = false;
        fieldSafe.Trigger();
        Assert.Equal(0f, p.transform.position.x);
    }
}
