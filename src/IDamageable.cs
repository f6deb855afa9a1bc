/// <summary>
/// Anything a shot can hurt. SingleShotGun finds it with GetComponent on what its ray hits.
/// </summary>
public interface IDamageable
{
    void TakeDamage(float damage);
}
