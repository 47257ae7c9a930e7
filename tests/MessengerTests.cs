/*
 * Drives a Messenger the way the host does: it sends Start once, then Update on each Frame, which
 * returns the Animator's latest trigger. The tests check the walk along waypoints, the debug
 * drawing and the gold lost to damage.
 */
using UnityEngine;
using Xunit;

// One class, so that tests sharing the static Time and Debug run one at a time.
public class MessengerTests
{
    readonly Messenger messenger = new() { _gold = 200, GoldParticle = new(), components = { new Animator() } };

    public MessengerTests() => messenger.SendMessage("Start");

    string Frame()
    {
        messenger.SendMessage("Update");
        return messenger.GetComponent<Animator>().trigger;
    }

    [Fact]
    public void WalksEachWaypointInTurn()
    {
        var path = new List<Vector3> { new(0.6f, 0, 0), new(0.6f, 0, 1) };
        messenger.Speed = 2;
        messenger.StartPath(new(), path);
        Time.deltaTime = 0.125f;
        // Each step is 2 × 0.125 = 0.25, so x goes 0.25, 0.5, then 0.6. The 4th frame turns toward
        // the second waypoint, reaching z 0.25 and facing +Z.
        for (int frame = 0; frame < 4; frame++) Assert.Equal("Running", Frame()); // the 3rd snaps onto 0.6
        Assert.Equal(new Vector3(0.6f, 0, 0.25f), messenger.transform.position);
        Assert.Equal(Vector3.UnitZ, messenger.transform.rotation.forward);
        while (messenger.FollowingPath) Frame();
        Assert.Equal(path[1], messenger.transform.position);
        Assert.Equal("Stop", Frame());
        // StartPath must leave the caller's list unchanged.
        Assert.Equal(2, path.Count);
    }

    [Fact]
    public void DrawsTheRemainingPath()
    {
        messenger.StartPath(new(), [new(), new(1, 0, 0), new(1, 0, 1)]);
        Time.deltaTime = 1;
        Debug.lines.Clear();
        Frame();
        // The waypoint at the start is passed in one frame, so only the other two are drawn: blue
        // joins them one unit up, and a black line rises from each.
        Assert.Equal([(new(1, 1, 0), new(1, 1, 1), Color.blue), (new(1, 0, 0), new(1, 1, 0), Color.black),
            (new(1, 0, 1), new(1, 1, 1), Color.black)], Debug.lines);
    }

    [Fact]
    public void DamageTakesItsShareOfTheGold()
    {
        messenger.ApplyDamage(25);
        Assert.Equal(150, messenger.Gold);
        Assert.Equal(50, messenger.GoldParticle.emitted);
        messenger._gold = 149.9f;
        // Gold is whole units, rounding 149.9 down.
        Assert.Equal(149, messenger.Gold);
    }
}
