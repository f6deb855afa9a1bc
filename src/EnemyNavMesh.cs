/*
 * Patrols a NavMeshAgent through the points array in order, looping back to the first. Update
 * sends the agent on once it is within minRemainingDistance and no path is still being computed.
 */
using UnityEngine;

public class EnemyNavMesh : MonoBehaviour
{
    [SerializeField] private float minRemainingDistance = 0.5f;

    public Transform[] points;
 
    private int destinationPoint;
    
    private UnityEngine.AI.NavMeshAgent agent;
 
    void Start()
    {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        
        agent.autoBraking = false;
 
        GoToNextPoint();
    }

    void GoToNextPoint()
    {
        if (points.Length == 0)
            return;
        
        agent.destination = points[destinationPoint].position;
        
        // With three points the index runs 0, 1, 2, 0.
        destinationPoint = (destinationPoint + 1) % points.Length;
    }
    
    void Update()
    {
        if (!agent.pathPending && agent.remainingDistance < minRemainingDistance)
        {
            GoToNextPoint();
        }
    }
}
