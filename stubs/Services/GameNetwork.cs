// Stand-in for the multiplayer network behind MultiplayerController; no network: one local player, the master.
public static class GameNetwork
{
    public static bool IsMasterClient => true;
}
