/*
 * Shares one kill count across every zombie kill spawn: the count is copied into killCount before
 * the base trigger runs and copied back after.
 */
using UnityEngine;

public class ZombieKillSpawn : KillSpawn {
    private static int zombieKillCount = 0;

    public ZombieRoamingArea zombieRoamingArea;

    private void Awake() {
        zombieKillCount = 0;
    }

    protected override void TriggerAction() {
        killCount = zombieKillCount;
        base.TriggerAction();
        zombieKillCount = killCount;
    }
}
