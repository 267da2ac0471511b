/// <summary>
/// Four challenge kinds, in the same order as PlayerStats.GetStat's indexes.
/// </summary>
public enum ChallengeType {
    Strength,
    Endurance,
    Intelligence,
    Willpower
}
