// Plays Unity's part: see the README.
using UnityEngine;

// Parses comma-separated coordinates such as "1,0,2" into a vector; fewer than three values make
// the constructor throw.
Vector3 Point(string text) => new(text.Split(',').Select(float.Parse).ToArray());

var animator = new Animator();
// The arguments are the gold, the damage applied after the walk, the start point and then the
// waypoints.
var messenger = new Messenger { _gold = float.Parse(args[0]), GoldParticle = new(), components = { animator } };
messenger.SendMessage("Start");
messenger.StartPath(Point(args[2]), args.Skip(3).Select(Point).ToList());
Time.deltaTime = 0.1f;
// Runs at least one frame. Debug.lines is cleared each time, so the printed count covers that
// frame only.
do
{
    Debug.lines.Clear();
    messenger.SendMessage("Update");
    Console.WriteLine($"{messenger.transform.position} facing {messenger.transform.rotation.forward} {animator.trigger}, {Debug.lines.Count} lines");
} while (messenger.FollowingPath);
messenger.ApplyDamage(float.Parse(args[1]));
Console.WriteLine($"gold {messenger.Gold}, {messenger.GoldParticle.emitted} particles");
