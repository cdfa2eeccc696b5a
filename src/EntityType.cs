/// <summary>
/// Entity kinds passed to Room.Spawn when placing bombs and pickups.
/// </summary>
public enum EntityType { PICKUP, BOMB }
