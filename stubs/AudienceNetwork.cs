// Stand-in for the ad network's SDK (AudienceNetwork): a blank interstitial ad. As with the SDK,
// no callback runs inside LoadAd or Show: they are queued and run by a handler component on the
// host's next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AudienceNetwork
{
	public static class AdSettings
	{
		public static void AddTestDevice(string p_deviceHash)
		{
			Debug.Log("AdSettings test device: " + p_deviceHash);
		}
	}

	public class InterstitialAd
	{
		public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick, interstitialAdDidClose;
		public Action<string> InterstitialAdDidFailWithError;

		string m_PlacementId;
		bool m_Filled;
		Queue<Action> m_Callbacks = new Queue<Action>();

		public InterstitialAd(string p_placementId)
		{
			m_PlacementId = p_placementId;
		}

		public void Register(GameObject p_gameObject)
		{
			p_gameObject.AddComponent<InterstitialAdHandler>().m_Ad = this;
		}

		public void LoadAd()
		{
			m_Filled = true;
			m_Callbacks.Enqueue(() => InterstitialAdDidLoad?.Invoke());
		}

		// The viewer sees the ad and closes it.
		public bool Show()
		{
			if (!m_Filled)
				return false;
			m_Filled = false;
			Debug.Log("Interstitial ad shown: " + m_PlacementId);
			m_Callbacks.Enqueue(() => InterstitialAdWillLogImpression?.Invoke());
			m_Callbacks.Enqueue(() => interstitialAdDidClose?.Invoke());
			return true;
		}

		public void Dispose()
		{
			m_Filled = false;
			m_Callbacks.Clear();
			Debug.Log("Interstitial ad disposed: " + m_PlacementId);
		}

		// Runs what was queued before this frame; what these callbacks queue waits for the next.
		internal void RunCallbacks()
		{
			for (int count = m_Callbacks.Count; count > 0; count--)
				m_Callbacks.Dequeue()();
		}
	}

	public class InterstitialAdHandler : MonoBehaviour
	{
		internal InterstitialAd m_Ad;

		void Update()
		{
			m_Ad.RunCallbacks();
		}
	}
}
