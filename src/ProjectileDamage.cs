/// <summary>Arrow or bomb (LightningBoltController, CarpetBombingController): an arc to its target.</summary>
public class ProjectileDamage : BallisticShot {
}
