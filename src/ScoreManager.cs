/*
 * Keeps the running score in this object's Text and the highest score reached in maxText. Each
 * public method adds a fixed or progress-scaled amount, and GameEnd swaps the score display for a
 * game-over message.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
	public Text maxText;
    public Text GameOver;

    int score = 0;
    int max = 0;

	void Start()
	{
        AddScore(0);
	}

    void AddScore(int amount)
    {
		score += amount;
		GetComponent<Text>().text = "Points: " + score;
		// Score can go negative while max starts at 0, so the high-score label only changes once
		// the score reaches it again.
		if (score >= max)
		{
			max = score;
			maxText.text = "High: " + max;
		}
    }

    public void OutOfTime()
    {
        AddScore(-25);
    }
    public void InvalidKey()
    {
        AddScore(-10);
    }
    public void DisconnectedEarly(float progress)
    {
        // Dropping at progress 0.4 costs -100 + 20 = -80.
        AddScore(-100 + (int)(50f * progress));
    }
    public void TutorialConnect()
    {
        AddScore(100);
    }
    public void ConnectCall(float percRemaining)
    {
        // Connecting with half the time left scores 100 + 50 = 150.
        AddScore(100 + (int)(100 * percRemaining));
    }
    public void AllSwitchesFull()
    {
        AddScore(-100);
    }

    public void GameEnd() {
        this.gameObject.SetActive(false);
        maxText.gameObject.SetActive(false);
        GameOver.gameObject.SetActive(true);
        // The final message reports the high score, not the current one.
        GameOver.text = "You missed too many calls!\nScore: " + max;
    }
}
