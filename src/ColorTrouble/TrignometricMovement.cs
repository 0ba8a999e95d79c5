namespace ColorTrouble
{
    /// <summary>
    /// The sine movement that ObstacleMovement does, under the name that Obstacle stops and
    /// ObstacleSetting adds.
    /// </summary>
    public class TrignometricMovement : ObstacleMovement
    {
    }
}
