/*
 * Sets up a zombie with a roaming area, a state machine whose only enabled state is roaming, and a
 * kill zone that starts inactive. One test loads the scene through a registered builder, makes the
 * player move, and expects a chase, a kill and a reset of both positions. The other leaves the
 * zombie roaming until it turns at the edge of its area.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.EngineHost;

public class PatrollingGuardsTests : World
{
    GameObject player;

    /// <summary>
    /// The player starts at x 23 and the zombie at x 20, inside a 10-unit roaming area whose start
    /// point is x 18; the chase, kill and reset timings are set at the end.
    /// </summary>
    ZombieWalk Scene()
    {
        player = Player(new Vector3(23, 0, 0));
        player.AddComponent<MoosemanMarker>();
        player.AddComponent<MoosemanDeath>().CleanSubscribers();
        player.AddComponent<Animator>();
        player.AddComponent<DeathEffect>().audioSource = player.AddComponent<AudioSource>();
        Make<SmoothCamera2D>(Vector3.zero).enabled = false;
        var area = Zone<ZombieRoamingArea>(new Vector3(20, 0, 0), 10);
        area.startPos = Make("start", new Vector3(18, 0, 0)).transform;
        var z = Make("ort", new Vector3(20, 0, 0), typeof(Rigidbody2D), typeof(Animator), typeof(Zombie), typeof(ZombieWalk),
            typeof(ZombieStateMachine), typeof(ZombieRoamingState), typeof(ZombieTurnAroundState), typeof(ZombieChasePlayerState),
            typeof(ZombieReturnState));
        z.transform.SetParent(Make("ortRoot", Vector3.zero).transform);
        var zw = z.GetComponent<ZombieWalk>();
        zw.zombieRoamingArea = area;
        zw.speed = 2;
        zw.attackSpeed = 4;
        foreach (var s in z.GetComponents<ZombieStateBase>())
        {
            s.zombieRoamingArea = area;
            // Only the roaming state starts enabled; the others wait for the state machine to
            // switch to them.
            s.enabled = s is ZombieRoamingState;
        }
        var kill = Zone<ZombieKillSpawn>(z.transform.position, 2);
        kill.transform.SetParent(z.transform);
        kill.hintTexts = new string[0];
        kill.zombieRoamingArea = area;
        kill.gameObject.SetActive(false);
        var chase = z.GetComponent<ZombieChasePlayerState>();
        chase.killSpawn = z.GetComponent<Zombie>().killSpawn = kill;
        chase.killSound = z.AddComponent<AudioSource>();
        chase.chaseDistance = 8;
        chase.minChaseTime = 0.2f;
        chase.killDelay = 0.3f;
        return zw;
    }

    [Fact]
    public void ChasesTheMovingPlayerKillsAndResets()
    {
        ZombieWalk zw = null;
        // The builder assigns zw, so zw is already set when the next line reads it after
        // LoadScene.
        RegisterScene("forest", 2, () => zw = Scene());
        SceneManager.LoadScene("forest");
        var roam = zw.GetComponent<ZombieRoamingState>();
        var chase = zw.GetComponent<ZombieChasePlayerState>();
        Step(1);
        zw.SetRegularSpeed();
        Step(5);
        Assert.True(roam.enabled);
        // Roaming is still expected just before this, so the chase begins only once the player
        // starts moving.
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(-1, 0);
        Step(3);
        Assert.True(chase.enabled && !roam.enabled && chase.killSound.isPlaying);
        zw.SetAttackSpeed();
        Step(30);
        // After the kill the player is expected back at x 0 and the zombie at the start point x
        // 18, compared to whole units.
        Assert.Equal(0f, player.transform.position.x, 0);
        Assert.Equal(18f, zw.transform.position.x, 0);
        Step(20);
        Assert.True(roam.enabled && !chase.enabled);
        // Twenty steps later the zombie is roaming again and the kill zone is inactive.
        Assert.False(chase.killSpawn.gameObject.activeSelf);
    }

    [Fact]
    public void RoamsAndTurnsAtTheBound()
    {
        var zw = Scene();
        zw.SetRegularSpeed();
        // After 150 steps (3 s) at speed 2 the zombie is expected to have turned: facing scale -1
        // and velocity -2.
        Step(150);
        Assert.True(zw.GetComponent<ZombieRoamingState>().enabled);
        Assert.Equal(-1f, zw.transform.localScale.x);
        Assert.Equal(-2f, zw.GetComponent<Rigidbody2D>().velocity.x);
    }
}
