/*
 * Picks a random index weighted by each entry's chance; ChoiceRandom sorts the caller's array in
 * place by descending chance, so its result indexes that sorted order.
 */
using UnityEngine;

public class ProbabilityController  {

    public static int ChoiceRandom(BonusItem[] items)
    {
        System.Array.Sort(items, (x, y) => -x.CompareTo(y));
        var p = new float[items.Length];
        for (var i = 0; i < items.Length; i++)
            p[i] = items[i].Percent;

        return GetRandom(p);

    }
	

	
    public static int GetRandom(float[] probability)
    {

        var overallProbability = 0f;
        for (var i = 0; i < probability.Length; i++)
            overallProbability += probability[i];

        if (overallProbability > 1)
            throw new System.Exception("Overall probability is greater than 1");

        // Scaling by the total spreads draws over the weights given: 0.5 and 0.3 total 0.8, and a
        // draw of 0.6 passes 0.5, leaves 0.1 and returns 1.
        var p = Random.value * overallProbability;
        for (var i = 0; i < probability.Length; i++)
        {
			if (p <= probability[i]) {
                return i;
            }
            p -= probability[i];
        }

        return probability.Length - 1;
    }

}
