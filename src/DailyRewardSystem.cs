/*
 * Runs a five-day login streak when the panel starts. The stored DailyRewardDay marks the day the
 * streak began, and DailyRewardGiven marks the last day that was paid. Today's offset from the
 * streak start picks which of the five buttons to enable and which gold amount to add, or on the
 * fifth day adds big_reward as a bus. The panel hides itself when nothing is due.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Five-day login reward. Days are whole day counts: DateTime ticks divided by TimeSpan.TicksPerDay.
/// </summary>
public class DailyRewardSystem : MonoBehaviour {

    public int day1_reward;
    public int day2_reward;
    public int day3_reward;
    public int day4_reward;
    public string big_reward;

    public Button[] buttons;

    private int currentday;
	// Use this for initialization
	void Start () {
        // Every button starts locked; GiveReward unlocks only the one for today.
        buttons[0].interactable = false;
        buttons[1].interactable = false;
        buttons[2].interactable = false;
        buttons[3].interactable = false;
        buttons[4].interactable = false;
        currentday = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerDay);
        if (Database.Instance.DailyRewardGiven != currentday)
        {
            // A gap of more than one day since the last reward restarts the streak today. On a
            // first run DailyRewardGiven reads 0, so the gap is large and the day-1 reward is
            // given; a player paid yesterday whose streak began two days ago gets the day-3
            // reward.
            if (currentday - Database.Instance.DailyRewardGiven > 1)
            {
                Database.Instance.DailyRewardDay = currentday;
            }

            if (Database.Instance.DailyRewardDay == currentday)
            {
                GiveReward(1);
                return;
            }

            if (Database.Instance.DailyRewardDay == currentday - 1)
            {
                GiveReward(2);
                return;
            }

            if (Database.Instance.DailyRewardDay == currentday - 2)
            {
                GiveReward(3);
                return;
            }

            if (Database.Instance.DailyRewardDay == currentday - 3)
            {
                GiveReward(4);
                return;
            }

            if (Database.Instance.DailyRewardDay == currentday - 4)
            {
                GiveReward(5);
                return;
            }
        }

        // Reached when today was already paid, or when the streak start lies more than four days
        // back, which matches no branch.
        this.gameObject.SetActive(false);
	}

    void GiveReward(int day)
    {
        Debug.Log("Reward gvng for:" + day1_reward);
        switch (day)
        {
            case 1:
                buttons[0].interactable = true;
                Database.Instance.Gold += day1_reward;
                break;

            case 2:
                buttons[1].interactable = true;
                Database.Instance.Gold += day2_reward;
                break;

            case 3:
                buttons[2].interactable = true;
                Database.Instance.Gold += day3_reward;
                break;

            case 4:
                buttons[3].interactable = true;
                Database.Instance.Gold += day4_reward;
                break;

            case 5:
                buttons[4].interactable = true;

                // Day 5 gives no gold, only the bus, and the bus is added only if it is not
                // already owned.
                if (!Database.Instance.CheckBus(big_reward))
                {
                    Database.Instance.addBus(big_reward);
                }

                break;
        }
        // Marks today as paid, so another start on the same day goes straight to hiding the panel.
        Database.Instance.DailyRewardGiven = currentday;
    }
}
