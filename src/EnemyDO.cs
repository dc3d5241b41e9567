/// <summary>
/// Serializable record of one enemy's kind, combat stats, movement and recycle delay, alongside
/// constant kill-point and cash amounts grouped by enemy kind.
/// </summary>
[System.Serializable]

public class EnemyDO
{
    public enum Type
    {
        SoldierMg,
        SoldierRocket,
        Car,
        Tank,
        Helicopter,
    }

    public Type type;
    public float health;
    public float fireDamage;
    public float fireRate;
    public float moveSpeed;
    public float stopDistance;
    public float recycleDelay;

    #region KP and Cash

    public const int KP_SOLDIER = 1;
    public const int KP_COMMANDO = 2;
    public const int KP_COPCAR = 4;
    public const int KP_COPTER = 10;
    public const int KP_TANK = 20;

    public const int CASH_SOLDIER = 10;
    public const int CASH_ROCKET = 15;
    public const int CASH_COPCAR = 65;
    public const int CASH_COPTER = 125;
    public const int CASH_TANK = 365;


    #endregion

    #region Methods

    /// <summary>
    /// Overwrites each stat on this instance with the matching field from edo, keeping the two as
    /// separate objects; a null edo throws on the first assignment.
    /// </summary>
    public void copyValues(EnemyDO edo)
    {
        type = edo.type;
        health = edo.health;
        fireDamage = edo.fireDamage;
        fireRate = edo.fireRate;
        moveSpeed = edo.moveSpeed;
        stopDistance = edo.stopDistance;
        recycleDelay = edo.recycleDelay;
    }
    #endregion
}
