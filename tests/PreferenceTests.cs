/*
 * Exercises the saved-preference helpers after a fresh start. The level lock index only rises,
 * coins add and subtract, an episode unlock reads back, and the current level is kept per episode.
 */
using UnityEngine;
using Xunit;

public class PreferenceTests
{
    [Fact]
    public void TheLevelLockingIndexOnlyRises()
    {
        Play.Start();
        PreferenceManager.setLevelLockingIndex(5);
        PreferenceManager.setLevelLockingIndex(3);
        Assert.Equal(5, PreferenceManager.getLevelLockingIndex());
    }

    [Fact]
    public void CoinsAddAndSubtract()
    {
        Play.Start();
        PreferenceManager.AddCoins(30);
        PreferenceManager.subCoins(20);
        // After +30 and −20 the balance reads 60, so a fresh start holds 50 coins.
        Assert.Equal(60, PreferenceManager.getCoins());
    }

    [Fact]
    public void AnEpisodeUnlockReadsBack()
    {
        Play.Start();
        Assert.False(PreferenceManager.GetEPUnlocked());
        PreferenceManager.SetEPUnlocked(2);
        Assert.True(PreferenceManager.GetEPUnlocked());
    }

    [Fact]
    public void CurrentLevelIsKeptPerEpisodeAndOnlyBelowTwelve()
    {
        Play.Start();
        PreferenceManager.setCurrentLevel(7);
        // A value of 12 is not stored, which leaves 7. Episode 2 keeps its own value, which reads
        // 1.
        PreferenceManager.setCurrentLevel(12);
        Assert.Equal(7, PreferenceManager.getCurrentLevel());
        Constant.CurrEP = 2;
        Assert.Equal(1, PreferenceManager.getCurrentLevel());
    }
}
