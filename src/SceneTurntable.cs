/*
 * Runs a prize wheel screen: each spin spends one stored roll, picks an award by its configured
 * probability, and tweens the needle to a random angle inside that award's range. When the tween
 * ends, the winnings show briefly, are added to the player's money, and the buttons locked during
 * the spin return. Extra rolls come from watching an ad or paying BuyTimeMoney, and the buy button
 * is enabled only when money equals or exceeds that price.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class SceneTurntable : MonoBehaviour
{
	public Button BackBtn;
	public Button ClickItemMallBtn;
	public Button ShowADBtn;
	public Button BuyTimeBtn;
	public Button NickNameBtn;
	public GameObject StartBtnObj;
	public Text LessPlayRollTimeText;
	public Text BuyTimeMoneyTimeText;
	public ObscuredInt BuyTimeMoney = 3000;
	public PlayerData PlayerDataComponent;
	public List<Text> RewardText;
	public Image BetRollBg;
	public Image BossRabbitImage;
	public GameObject WinMoneyObj;
	public Text WinMoneyText;
	private ObscuredInt WinMoney = 0;
	public GameObject needle;
	/// <summary>
	/// Award weights in AwardList order, filled by Start; ClickUIButton relies on that order to map
	/// a drawn index back to its award.
	/// </summary>
	private float[] mArea;
	/// <summary>
	/// Tween added for the current spin, kept so DesTween can remove it afterwards.
	/// </summary>
	private TweenRotation mNowTween;

	public void LoadResourcesUI()
	{
		this.BetRollBg.sprite = Resources.Load<Sprite>("Roll/RollBg");
		this.BossRabbitImage.sprite = Resources.Load<Sprite>("Roll/BossRabbit");
	}

	public void UnloadResourcesUI()
	{
		this.BetRollBg.sprite = null;
		this.BossRabbitImage.sprite = null;
		Resources.UnloadUnusedAssets();
	}

	public void CloseBtn()
	{
		this.BackBtn.interactable = false;
		this.ClickItemMallBtn.interactable = false;
		this.ShowADBtn.interactable = false;
		this.BuyTimeBtn.interactable = false;
		this.NickNameBtn.interactable = false;
		this.StartBtnObj.SetActive(false);
	}

	public void OpenBtn()
	{
		this.BackBtn.interactable = true;
		this.ClickItemMallBtn.interactable = true;
		this.ShowADBtn.interactable = true;
		this.NickNameBtn.interactable = true;
		this.StartBtnObj.SetActive(true);
		if (this.PlayerDataComponent.MainData.PlayerMoney < this.BuyTimeMoney)
		{
			this.BuyTimeBtn.interactable = false;
		}
		else
		{
			this.BuyTimeBtn.interactable = true;
		}
	}

	private void Start()
	{
		// This must run before any spin, since ClickUIButton draws from mArea.
		this.mArea = this.GetProbabilityAll();
		for (int i = 0; i < this.PlayerDataComponent.AwardDatas.AwardList.Count; i++)
		{
			int payout = (int)decimal.Parse(this.PlayerDataComponent.AwardDatas.AwardList[i].name);
		}
	}

	public float[] GetProbabilityAll()
	{
		float[] weights = new float[this.PlayerDataComponent.AwardDatas.AwardList.Count];
		int index = 0;
		foreach (GameDataEditor.GDEAwardDataData current in this.PlayerDataComponent.AwardDatas.AwardList)
		{
			weights[index] = current.probability;
			index++;
		}
		return weights;
	}

	public void WatchADOver()
	{
		this.PlayerDataComponent.MainData.RollTime += 1;
		this.RefreshRollValue();
	}

	public void BuyTime()
	{
		if (this.BuyTimeMoney < 2000)
		{
			return;
		}
		if (this.PlayerDataComponent.MainData.PlayerMoney >= this.BuyTimeMoney)
		{
			SoundManager.instance.PlayGo(20);
			this.PlayerDataComponent.LessMoney(this.BuyTimeMoney);
			this.PlayerDataComponent.MainData.RollTime += 1;
			this.RefreshRollValue();
		}
	}

	public void RefreshRollValue()
	{
		this.LessPlayRollTimeText.text = this.PlayerDataComponent.MainData.RollTime.ToString();
		this.BuyTimeMoneyTimeText.text = this.BuyTimeMoney.ToString("#,##0");
		if (this.PlayerDataComponent.MainData.PlayerMoney < this.BuyTimeMoney)
		{
			this.BuyTimeBtn.interactable = false;
		}
		else
		{
			this.BuyTimeBtn.interactable = true;
		}
	}

	public void ClickUIButton(GameObject click)
	{
		this.WinMoney = 0;
		if (this.PlayerDataComponent.MainData.RollTime <= 0)
		{
			return;
		}
		SoundManager.instance.PlayGo(15);
		// A roll is spent and every screen control is locked before the draw; OpenBtn restores
		// them after the payout.
		this.PlayerDataComponent.MainData.RollTime--;
		this.RefreshRollValue();
		this.CloseBtn();
		int ranking = RandomController.GetInstance().GetRanking(this.mArea);
		GameDataEditor.GDEAwardDataData award = this.PlayerDataComponent.AwardDatas.AwardList[ranking];
		// The award's name string holds its payout, parsed as a decimal and truncated to int, so
		// "500" gives 500.
		this.WinMoney = (int)decimal.Parse(award.name);
		float stopAngle = UnityEngine.Random.Range(award.min, award.max);
		TweenRotation needleTween = this.needle.GetComponent<TweenRotation>();
		// A fresh tween is added for this spin, and it takes its easing curve from the needle's
		// existing TweenRotation.
		TweenRotation tweenRotation = this.needle.AddComponent<TweenRotation>();
		tweenRotation.from = new Vector3(0f, 0f, needleTween.transform.localEulerAngles.z);
		// The end angle is eight full negative turns (-2880 degrees) plus the stop angle, so a
		// stop angle of 40 ends at -2840. The start is the needle's current angle.
		tweenRotation.to = new Vector3(0f, 0f, -2880f + stopAngle);
		tweenRotation.duration = 1.5f;
		tweenRotation.callWhenFinished = "DesTween";
		tweenRotation.onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.DesTween)));
		tweenRotation.animationCurve = needleTween.animationCurve;
		tweenRotation.Play(true);
		this.mNowTween = tweenRotation;
	}

	private void DesTween()
	{
		SoundManager.instance.PlayGo(19);
		base.StartCoroutine(this.ShowWinMoney());
		// Only this spin's tween is destroyed, and the needle keeps its resting angle as the next
		// spin's start.
		UnityEngine.Object.Destroy(this.mNowTween);
	}

	private IEnumerator ShowWinMoney()
	{
		// About 2.5 seconds pass before the payout is credited: 1 second before it is shown and
		// 1.5 seconds while it is shown.
		yield return new WaitForSeconds(1f);
		this.WinMoneyObj.SetActive(true);
		this.WinMoneyText.text = this.WinMoney.ToString();
		yield return new WaitForSeconds(1.5f);
		this.WinMoneyObj.SetActive(false);
		this.PlayerDataComponent.AddMoney(this.WinMoney);
		this.WinMoney = 0;
		this.OpenBtn();
	}
}
