/*
 * Checks the daily reward panel against the saved streak. Each case writes the streak start day
 * and the last-given day into Database, builds the panel with Play, and then compares the gold,
 * which of the five buttons can be pressed, and whether the day-five bus was granted.
 */
using System;
using UnityEngine;
using Xunit;

public class DailyRewardTests : SceneTest
{
    /// <summary>
    /// Whole days since DateTime's epoch in local time, the unit the theory writes into
    /// DailyRewardDay and DailyRewardGiven.
    /// </summary>
    static readonly int today = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay);

    static DailyRewardSystem Play()
    {
        DailyRewardSystem reward = ExampleScene.DailyReward();
        // Assertions run only after this frame, so the payout is expected to happen during the
        // panel's first frame.
        Engine.Frame();
        return reward;
    }

    [Fact]
    public void FirstDayGivesDayOneRewardOnce()
    {
        DailyRewardSystem reward = Play();
        // Reset leaves 2000 gold, so day one pays 100.
        Assert.Equal(2100, Database.Instance.Gold);
        Assert.Equal(new[] { true, false, false, false, false }, Array.ConvertAll(reward.buttons, b => b.interactable));

        Assert.False(Play().gameObject.activeInHierarchy);
        Assert.Equal(2100, Database.Instance.Gold);
    }

    [Theory]
    [InlineData(1, 1, 2, 2200)]  // streak day 2
    [InlineData(2, 1, 3, 2300)]  // streak day 3
    [InlineData(3, 1, 4, 2400)]  // streak day 4
    [InlineData(4, 1, 5, 2000)]  // day 5: the big reward bus
    [InlineData(3, 2, 1, 2100)]  // a missed day starts again
    [InlineData(5, 1, 0, 2000)]  // past day 5: hidden
    public void StreakDayGivesItsReward(int streakStartedDaysAgo, int givenDaysAgo, int day, int gold)
    {
        // For example, the case 3, 1, 4 gives day four and 2400 gold, while 3, 2 restarts at day
        // one because a day was skipped.
        Database.Instance.DailyRewardDay = today - streakStartedDaysAgo;
        Database.Instance.DailyRewardGiven = today - givenDaysAgo;
        DailyRewardSystem reward = Play();

        Assert.Equal(gold, Database.Instance.Gold);
        Assert.Equal(day != 0, reward.gameObject.activeInHierarchy);
        for (int i = 0; i < 5; i++)
            Assert.Equal(i + 1 == day, reward.buttons[i].interactable);
        Assert.Equal(day == 5, Database.Instance.CheckBus(reward.big_reward));
    }
}
