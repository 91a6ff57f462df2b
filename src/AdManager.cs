using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded ads through the ad service. When no ad is ready, the caller's not-ready callback
/// runs instead.
/// </summary>
public class AdManager
{
	public enum EZoneID
	{
		zone1,
	}

	public class ShowData
	{
		public ShowOptions _ShowOptions = new ShowOptions();
		public EZoneID _ZoneId = EZoneID.zone1;
		public Action _NotYetReadyCallback;
	}

	//廣告服務的遊戲ID
	public string GameId = string.Empty;

	public void Init()
	{
		Advertisement.Initialize(GameId);
	}

	public void Show(ShowData _ShowData)
	{
		string zone = _ShowData._ZoneId.ToString();
		if (Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, _ShowData._ShowOptions);
		}
		else if (_ShowData._NotYetReadyCallback != null)
		{
			_ShowData._NotYetReadyCallback();
		}
	}
}
