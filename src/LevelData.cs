/*
 * Serializable level record of upgrade cost, buff, next-level flag and use cost, stored as
 * obscured values.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

[Serializable]
public class LevelData
{
	public ObscuredInt UpgradeNeedMoney = 0;
	public ObscuredFloat AddBuff = 0.0f;
	public ObscuredBool HasNextLevel = true;
	public ObscuredInt UseNeedMoney = 1000;
}
