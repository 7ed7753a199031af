/*
 * Plays the end-of-level results screen. Start clears the static showStatsCounters, then after
 * 0.12 s saves score and distance and checks objectives. When none were gained, it turns the
 * counters on and shows the rank badge after 2.9 s. While the flag is on, Update starts a new
 * counting pass every frame, and each pass advances the score, distance, coins and save-me
 * counters in turn.
 */
using UnityEngine;
using System.Collections;

public class statsResultManager : MonoBehaviour
{
    public UILabel ScoreAmount;
    public UILabel DistanceAmount;
    public UILabel CoinsAmount;
    public UILabel SaveMeAmount;

    public static bool showStatsCounters = false;
    
    public static bool showRankStat = false;
    public GameObject rankMohr;
    public static float delayShowRankStatic;

    private float countScore;
    private float countDistance;
    private float countCoins;
    private float countSaveMe;
	
	
	void Start () 
	{
        showStatsCounters = false;
        StartCoroutine(SaveGetedAllPoints());
        StartCoroutine(checkObjectiveGetedOrNot());
    }

    void Update()
	{
		if(showStatsCounters)
		{
            StartCoroutine(showStatsWait());

            // This delayed reveal is started again on every frame that the condition holds.
            if (GameResultManager.reachedRank >= 1 && showRankStat)
            {
                StartCoroutine(ShowRankMohr(delayShowRankStatic));
            }

		}

    }

    IEnumerator ShowRankMohr(float t)
    {
        yield return new WaitForSeconds(t);
        this.rankMohr.SetActive(true);
    }


    IEnumerator showStatsWait()
    {
        yield return new WaitForSeconds(0.12f);
        StartCoroutine(showStats());    
    }


    IEnumerator SaveGetedAllPoints()
    {
        yield return new WaitForSeconds(0.12f);
        GameAttrebutesManager.saveNewAttrs(0, GameResultManager.scoreAmount, 0);
        GameAttrebutesManager.saveThisCharDistance(Mathf.RoundToInt(GameResultManager.meterRunAmount), GameResultManager.CharName);
    }

    IEnumerator checkObjectiveGetedOrNot()
    {
        yield return new WaitForSeconds(0.12f);
        // If any objective was gained, the counters stay off here, because this method turns them
        // on only when none were.
        if(GameResultManager.CheckhaveGetObjectives == false)
        {
            showStatsCounters = true;
            StartCoroutine(ShowRankMohr(2.9f));
        }
    }

    /// <summary>
    /// Each pass moves each counter by one frame's share of its target and stops at the target.
    /// Passes start every frame, so the numbers climb. With a score of 70, plusScore is 100 per
    /// second, about 1.7 per frame at 60 fps, so the count reaches 70 in roughly 0.7 s.
    /// </summary>
    IEnumerator showStats() 
    {
        //score
        int getedScore = GameResultManager.scoreAmount;

        float plusScore = getedScore / 0.7f;

        if (countScore < getedScore)
            countScore = countScore + (plusScore * Time.deltaTime);
        else if (countScore >= getedScore)
            countScore = getedScore;

        this.ScoreAmount.text = countScore.ToString("0");


        // The 0.7 s waits stagger the counters: distance starts moving about 0.7 s after score,
        // and coins after 1.4 s.
        yield return new WaitForSeconds(0.7f);

        //distance
        int getedDistance = (int)GameResultManager.meterRunAmount;

        float plusDistance = getedDistance / 0.7f;

        if (countDistance < getedDistance)
            countDistance = countDistance + (plusDistance * Time.deltaTime);
        else if (countDistance >= getedDistance)
            countDistance = getedDistance;



        this.DistanceAmount.text = countDistance.ToString("0");

        yield return new WaitForSeconds(0.7f);

        //coins
        int getedCoins = GameResultManager.coinsGetedInThisLvl;

        float plusCoins = getedCoins / 0.7f;

        if (countCoins < getedCoins)
            countCoins = countCoins + (plusCoins * Time.deltaTime);
        else if (countCoins >= getedCoins)
            countCoins = getedCoins;

        this.CoinsAmount.text = countCoins.ToString("0");

        yield return new WaitForSeconds(0.7f);

        int getedSaveME = GameResultManager.SaveMeGetedInThisLvl;

        float plusSaveMe = getedSaveME / 0.7f;

        if (countSaveMe < getedSaveME)
            countSaveMe = countSaveMe + (plusSaveMe * Time.deltaTime);
        else if (countSaveMe >= getedSaveME)
            countSaveMe = getedSaveME;

        this.SaveMeAmount.text = countSaveMe.ToString("0");
    }
}
