/*
 * Moves a NavMeshAgent around a looping waypoint list from a coroutine that ticks every 0.18
 * seconds. Each tick it steers toward the current point, plays walk or idle by speed, and advances
 * once inside pickNextDestdist. With no waypoints, the object only plays idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Petroling : MonoBehaviour
{
    public Transform[] petrolpoints;
    Transform currWaypoint;
    public float moveSpeed;
    float distanceToWaypoint;
    /// <summary>
    /// A waypoint counts as reached when the object is closer than this distance.
    /// </summary>
    public float pickNextDestdist = 2.5f;
    int currentPoint;
    NavMeshAgent navagent;
    Animation animation;

   
    private void Awake()
    {
        navagent =GetComponent<NavMeshAgent>();
        animation = GetComponent<Animation>();
        // An empty waypoint array leaves the agent without a destination, standing idle.
        if (petrolpoints.Length > 0)
        {
            currWaypoint = petrolpoints[currentPoint];
            StartCoroutine(Startpetroling());
        }
        else {
            PlayAnimations(0f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Startpetroling()
    {
        while (true)
        {
            if (currWaypoint)
            {
                MoveToDestination(currWaypoint);
                PlayAnimations(moveSpeed);
                distanceToWaypoint = Vector3.Distance(transform.position, currWaypoint.position);
                if (pickNextDestdist > distanceToWaypoint)
                {
                    PickNextPoint();
                }
            }
            yield return new WaitForSeconds(0.18f);
        }
        
    }

    void PlayAnimations(float speed)
    {
        if (speed > 0)
        {
            animation.CrossFade("walk");
        }
        else {
            animation.CrossFade("idle");
        }
    }
    void MoveToDestination(Transform destination)
    {
        navagent.destination = destination.position;
        navagent.speed = moveSpeed;
        // Turns only a fraction of the way toward the agent's intended heading each tick, so
        // rotation is gradual.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(navagent.desiredVelocity), Time.deltaTime * 2f);
        
    }

    void PickNextPoint()
    {
        // Wraps to the start after the last point, so with 3 points the index goes 0, 1, 2, 0.
        currentPoint = currentPoint == petrolpoints.Length - 1 ? 0 : currentPoint + 1;
        currWaypoint = petrolpoints[currentPoint];
    }
}
