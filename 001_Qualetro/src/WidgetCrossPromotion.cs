using System;
using Qualetro.Relays;
using UnityEngine;
using UnityEngine.Video;

public class WidgetCrossPromotion : MonoBehaviour
{
	public IRelayLink<bool> onInitialized { get { return null; } }

	private void Awake()
	{
	}

	private void OnDestroy()
	{
	}

	private void OnEnable()
	{
	}

	private void AutoStart()
	{
	}

	private void OnStarted(bool success)
	{
	}

	private void DestroyWithScene()
	{
	}

	public void Init(AnalyticHelper.CrossPromotionLocations location, Action<bool> onLoad)
	{
	}

	public void Init(string location, Action<bool> onLoad)
	{
	}

	private void OnInitialized(bool success)
	{
	}

	public void Show(Action<bool> onShow, bool useLastData = false)
	{
	}

	public void Hide()
	{
	}

	private void ToggleContents(bool enabled)
	{
	}

	private void ResetVideo()
	{
	}

	private void PlayVideo(Action<bool> onShow)
	{
	}

	private void FetchVideo(string url, string cachedFilepath, Action<bool> onShow)
	{
	}

	private void StopVideo()
	{
	}

	public void Click()
	{
	}

	private void OnClick_Open()
	{
	}

	[SerializeField]
	[Space]
	private bool autoStart;

	[SerializeField]
	private bool usePanelName;

	[SerializeField]
	private AnalyticHelper.CrossPromotionLocations location;

	[SerializeField]
	[Space]
	private bool useBlockerPanel;

	[SerializeField]
	[Space]
	private UILabel lblTitle;

	[SerializeField]
	private UIButton btnOpen;

	[SerializeField]
	[Space]
	private WidgetCrossPromotion.MediaType type;

	[SerializeField]
	[Space]
	private VideoPlayer video;

	[SerializeField]
	private UITexture texVideo;

	private Qualetro.UIPanelController panel;

	private string currentLocation;

	private Qualetro.PromotionInfo data;

	private bool isWatingData;

	private bool isFetchedData;

	private bool isWatingMedia;

	private bool hasMedia;

	private bool visible;

	private Action<bool> onLoaded;

	private bool disposed;

	private bool passFirstEnable;

	private Relay<bool> _onInitialized;

	private enum MediaType
	{
		video,
		image
	}
}
