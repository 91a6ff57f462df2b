using System;
using UnityEngine;

/// <summary>
/// Weighted index picker behind a lazily created singleton GameObject.
/// </summary>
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
		// Weights are scaled by 1000, giving 0.001 resolution. E.g. {0.5, 1.5}: draws 0..1999
		// become 0..1.999, and values below 0.5 give index 0.
		int num = (int)(this.ArraySum(prob) * 1000f);
		System.Random random = RandomController.rnd;
		float num2 = (float)random.Next(0, num) / 1000f;
		for (int i = 0; i < prob.Length; i++)
		{
			float num3 = this.TakeSum(i, prob);
			float num4 = this.TakeSum(i + 1, prob);
			if (num2 >= num3 && num2 < num4)
			{
				result = i;
				break;
			}
		}
		return result;
	}

	private float ArraySum(float[] prob)
	{
		float num = 0f;
		for (int i = 0; i < prob.Length; i++)
		{
			num += prob[i];
		}
		return num;
	}

	private float TakeSum(int num, float[] prob)
	{
		float num2 = 0f;
		for (int i = 0; i < num; i++)
		{
			num2 += prob[i];
		}
		return num2;
	}
}
