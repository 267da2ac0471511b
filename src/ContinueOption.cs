/*
 * Holds four countries, each with four challenge slots in which its main type appears twice.
 * GetRandomOption picks a country uniformly, then GetRandomChallengeType picks one of its slots,
 * so the first country gives Strength half the time and Endurance and Willpower a quarter each.
 */
using UnityEngine;
using static ChallengeType;

// A country to set out for, with its own mix of the challenges met there.
public class ContinueOption {
    private static ContinueOption[] countries = {
        new ContinueOption(Strength, Strength, Endurance, Willpower),
        new ContinueOption(Endurance, Endurance, Strength, Intelligence),
        new ContinueOption(Intelligence, Intelligence, Willpower, Endurance),
        new ContinueOption(Willpower, Willpower, Intelligence, Strength)
    };

    private ChallengeType[] challenges;

    private ContinueOption(params ChallengeType[] challenges) {
        this.challenges = challenges;
    }

    public static ContinueOption GetRandomOption() {
        return countries[Random.Range(0, countries.Length)];
    }

    public ChallengeType GetRandomChallengeType() {
        return challenges[Random.Range(0, challenges.Length)];
    }
}
