/// <summary>
/// The player chosen for a revenge battle (GameConstants.RevengeUserData).
/// </summary>
[System.Serializable]
public class OpponentPlayerData {
}
