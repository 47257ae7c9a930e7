/*
 * Moves the messenger along a queue of waypoints each frame, and takes a percentage of its gold
 * when it is damaged. StartPath places it and copies the route. Update uses up the waypoints in
 * order, drives the animator and sets FollowingPath.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Messenger : MonoBehaviour
{
    /// <summary>
    /// Gold the messenger carries. Reduced by a share of each damage taken.
    /// </summary>
    public float _gold;

    private Animator Animator;
    public ParticleSystem GoldParticle;

    public int Gold
    {
        // Truncates toward zero, so 7.9 gold reads as 7.
        get { return (int)_gold; }
    }

    public void StartPath(Vector3 initialPos, List<Vector3> path)
    {
        transform.position = initialPos;
        // Copied, so later changes to the caller's list do not alter the route.
        _currentPath = new List<Vector3>(path);
    }

    public float Speed = 1;
    private List<Vector3> _currentPath = new List<Vector3>();

    public bool FollowingPath { get; private set; }

    private void Start()
    {
        Animator = GetComponent<Animator>();
    }

    public void ApplyDamage(float damage)
    {
        // Damage is read as a percentage: 25 damage on 100 gold leaves 75 and emits 50 particles.
        float share = damage / 100;
        _gold = _gold - (_gold * share);
        GoldParticle.Emit((int)(200 * share));
    }

    private void Update()
    {
        if (_currentPath.Count > 0)
        {
            var dst = _currentPath[0];
            var diff = dst - transform.position;
            var moveDst = Speed * Time.deltaTime;
            // Snaps to the waypoint when it is closer than one frame's step, so the messenger
            // never overshoots it.
            if (diff.magnitude < moveDst)
            {
                _currentPath.RemoveAt(0);
                transform.position = dst;
            }
            else
            {
                transform.position += diff.normalized * moveDst;

                var tempRot = transform.rotation;
                tempRot.SetLookRotation(diff.normalized, Vector3.up);
                transform.rotation = tempRot;
            }

            Animator.SetTrigger("Running");
        }
        else
        {
            Animator.SetTrigger("Stop");
        }

        for (int i = 0; i < _currentPath.Count - 1; i++)
        {
            Debug.DrawLine(_currentPath[i] + Vector3.up, _currentPath[i + 1] + Vector3.up, Color.blue);
        }

        for (int i = 0; i < _currentPath.Count; i++)
        {
            Debug.DrawLine(_currentPath[i], _currentPath[i] + Vector3.up, Color.black);
        }

        // Set only here, so after StartPath it changes only on the next Update.
        FollowingPath = _currentPath.Count > 0;
    }
}
