/// <summary>
/// The tags of the scene objects, compared without case against their names.
/// </summary>
public enum Tag {
    PLAYER, ENEMY, BOSS, DAMAGE, LAVA, WATER, HEALTH, FUEL, GASMASK, TOXIC
}
