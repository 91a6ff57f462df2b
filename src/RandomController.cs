/*
 * Draws a random index from an array of weights, each index's chance proportional to its weight,
 * using one shared System.Random behind a lazily created scene object.
 */
using System;
using UnityEngine;

public class RandomController : MonoBehaviour
{
	private static RandomController mInstance = null;
	private static System.Random rnd = new System.Random();

	public static RandomController GetInstance()
	{
		if (RandomController.mInstance == null)
		{
			RandomController.mInstance = new GameObject("RandomController").AddComponent<RandomController>();
		}
		return RandomController.mInstance;
	}

	public int GetRanking(float[] area)
	{
		return this.Get(area);
	}

	private int Get(float[] prob)
	{
		int result = 0;
		int scaledTotal = (int)(this.ArraySum(prob) * 1000f);
		// The draw is a multiple of 0.001 below the truncated sum; with weights {0.5, 0.3, 0.2}, a
		// draw of 0.6 lies in [0.5, 0.8), giving index 1.
		float draw = (float)RandomController.rnd.Next(0, scaledTotal) / 1000f;
		for (int i = 0; i < prob.Length; i++)
		{
			float lower = this.TakeSum(i, prob);
			float upper = this.TakeSum(i + 1, prob);
			if (draw >= lower && draw < upper)
			{
				result = i;
				break;
			}
		}
		// If no bucket matches, as with all-zero weights, index 0 is returned.
		return result;
	}

	private float ArraySum(float[] prob)
	{
		float sum = 0f;
		for (int i = 0; i < prob.Length; i++)
		{
			sum += prob[i];
		}
		return sum;
	}

	private float TakeSum(int count, float[] prob)
	{
		float sum = 0f;
		for (int i = 0; i < count; i++)
		{
			sum += prob[i];
		}
		return sum;
	}
}
