/*
 * Drives an A* pathfinding agent and spawns an effect when the agent reaches the end of a path.
 * ChasePlayer points the agent at the object tagged GameController, which Awake finds.
 */
using UnityEngine;
using Pathfinding;

/// <summary>
/// Moves the agent towards a target location.
/// </summary>
public class Spider_Patroling : VersionedMonoBehaviour
    {
	public Animator anim;

	public GameObject endOfPathEffect;

	bool isAtDestination;
	IAstarAI agent;
		Transform tr;

	public IAstarAI AI;

		
	protected override void Awake () {
        base.Awake();
		player = GameObject.FindGameObjectWithTag("GameController").transform;
	agent = GetComponent<IAstarAI>();
	tr = GetComponent<Transform>();
	}
		void OnTargetReached () {
		// The effect spawns only when the agent is more than 1 unit from the last spawn point, so
		// repeated arrivals at the same spot add nothing.
		if (endOfPathEffect != null && Vector3.Distance(tr.position, lastTarget) > 1) {
			Object.Instantiate(endOfPathEffect, tr.position, tr.rotation);
			lastTarget = tr.position;
		}
	}
		protected void Update () {
		// isAtDestination makes OnTargetReached run once per arrival rather than every frame.
		if (agent.reachedEndOfPath) {
			if (!isAtDestination) OnTargetReached();
			isAtDestination = true;
		} else {
			isAtDestination = false;
		}
	}



	
	public Transform player;
	public LayerMask whatIsPlayer;
	public float sightRange, attackRange;
	public bool playerInSightRange, playerInAttackRange;

	protected Vector3 lastTarget;
		
		public void ChasePlayer() 
		{
			
			agent.canSearch = true;
			agent.destination = player.position;
			transform.LookAt(player);
		}

}
