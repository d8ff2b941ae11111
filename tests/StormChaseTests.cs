/*
 * Runs the storm chase from start to end, then checks a cloud spawner. The setup has a camera with
 * a fixed position, a rider whose Kars controller moves at 0.5 by default, and a voipel that a
 * position interpolation carries from x = -5 to 15 over 4. A chase helper is wired to the camera
 * target, audio and particles, and an end zone sits at 6. The test calls StartEmerge, StartChase
 * and ChaseEnding in that order, with frames stepped between, and then places the rider in a
 * cloud-spawner zone.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class StormChaseTests : World
{
    [Fact]
    public void ChaseStartsAndEndsThenACloudFollowsTheHint()
    {
        Make<InputManager>(Vector3.zero);
        Make<MoosemanDeath>(Vector3.zero).CleanSubscribers();
        var cam = Make("camera", Vector3.zero, typeof(DeviceVibration), typeof(CameraShake), typeof(SmoothCamera2D)).GetComponent<SmoothCamera2D>();
        cam.fixedPos = true;
        var rider = Player(Vector3.zero);
        var k = rider.AddComponent<MoosemanKarsController>();
        k.rigidbody2D = rider.GetComponent<Rigidbody2D>();
        k.animator = rider.AddComponent<Animator>();
        k.defaultMoveX = 0.5f;
        var v = Make("voipel", new Vector3(-5, 0, 0), typeof(Animator), typeof(AudioSource), typeof(GameObjectPositionInterpolation),
            typeof(VoipelChaseAnimationHelper));
        var pi = v.GetComponent<GameObjectPositionInterpolation>();
        pi.start = Make("from", v.transform.position).transform;
        pi.end = Make("to", new Vector3(15, 0, 0)).transform;
        pi.target = v.transform;
        pi.duration = 4;
        pi.enabled = false;
        var h = v.GetComponent<VoipelChaseAnimationHelper>();
        h.pi = pi;
        h.chaseAudio = v.GetComponent<AudioSource>();
        h.cameraTarget = pi.end;
        h.particles = Make<ParticleSystem>(Vector3.zero).gameObject;
        h.smallParticles = Make<ParticleSystem>(Vector3.zero).gameObject;
        h.rainParticles = Make<ParticleSystem>(Vector3.zero).gameObject;
        Zone<VoipelChaseEnd>(new Vector3(6, 0, 0)).vcah = h;
        // The horizontal axis is held at 1 throughout, so the asserts can show input being blocked
        // during the chase and given back afterwards.
        SetAxis("Horizontal", 1);
        Step();

        h.StartEmerge();
        // StartEmerge points the camera at the chase end, and horizontal input reads 0 even though
        // the axis is at 1.
        Assert.True(cam.target == pi.end && InputManager.HorizontalAxisInput() == 0);
        h.StartChase();
        Assert.True(h.chaseAudio.isPlaying && pi.enabled);
        // Steps until the interpolation switches off, which the end zone is expected to cause,
        // with a cap of 200 steps.
        for (int i = 0; i < 200 && pi.enabled; i++) Step();
        Assert.False(pi.enabled || h.chaseAudio.isPlaying || InputManager.HorizontalAxisInput() != 0);
        // Once the chase has stopped, the voipel animator's StopChase flag is set and the rider's
        // default move is 0.
        Assert.True(v.GetComponent<Animator>().GetBool("StopChase") && k.defaultMoveX == 0);
        h.ChaseEnding();
        // ChaseEnding gives back the rider's 0.5 move and the axis input, and points the camera at
        // the rider again.
        Assert.True(k.defaultMoveX == 0.5f && InputManager.HorizontalAxisInput() == 1 && cam.target == rider.transform);

        var s = Zone<VoipelCloudSpawner>(new Vector3(20, 0, 0));
        var at = s.spawnPoint = Make("spawn", new Vector3(0, 4, 0)).transform;
        s.hintPrefab = Make("hint", new Vector3(0, 1, 0));
        s.cloudPrefab = Make("cloud", new Vector3(50, 0, 0));
        s.speed = 5;
        s.xOffset = 10;
        s.hintDuration = 0.5f;
        s.cloudDuration = 1;
        cam.transform.position = new Vector3(7, 0, 0);
        // The camera is at x = 7 and the rider is moved into the spawner zone at x = 20.
        rider.transform.position = new Vector3(20, 0, 0);
        Step(5);
        var hint = at.GetChild(0);
        // The hint is the spawn point's first child, and its expected position (7,5) matches the
        // camera's x of 7 and the spawn point's y of 4 plus the prefab's y of 1.
        Assert.Equal(new Vector3(7, 5, 0), hint.position);
        Step(25);
        var cloud = at.GetChild(0);
        Assert.False(hint);
        // Once the hint is destroyed, the cloud takes its place as the first child, with x between
        // 15 and 17.
        Assert.InRange(cloud.position.x, 15f, 17f);
    }
}
