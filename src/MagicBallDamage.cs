/// <summary>The lightning gun's ball (LightningBoltController): an arc to its target.</summary>
public class MagicBallDamage : BallisticShot {
}
