using UnityEngine;
using Xunit;

public class PatrolTests : World
{
    [Fact]
    public void EnemyNavMeshVisitsItsPointsInOrderAndWraps()
    {
        EnemyNavMesh enemy = null;
        Transform[] points = new Transform[3];
        Host.Build(() =>
        {
            enemy = New<EnemyNavMesh>();
            Add<UnityEngine.AI.NavMeshAgent>(enemy.gameObject);
            for (int i = 0; i < 3; i++)
            {
                points[i] = Obj("point" + i).transform;
                points[i].position = new Vector3(i * 2 + 2, 0, 0);
            }
            enemy.points = points;
        });
        var agent = enemy.GetComponent<UnityEngine.AI.NavMeshAgent>();

        var visited = new System.Collections.Generic.List<float>();
        for (int frame = 0; frame < 600 && visited.Count < 4; frame++)
        {
            Host.Frame();
            float x = agent.destination.x;
            if (visited.Count == 0 || visited[visited.Count - 1] != x) visited.Add(x);
        }

        Assert.Equal(new[] { 2f, 4f, 6f, 2f }, visited);
    }
}
