/*
 * Shows a promotion for another app. It fetches JSON promotion info from the settings URL, then
 * shows a title with either a video or an image. Clicking the button opens the promoted link, and
 * views and clicks are reported to analytics. Init requests the data and reports the result
 * through the onLoaded callback and the onInitialized relay. Show reuses fetched data or runs Init
 * first, then loads the media. Videos are downloaded once into a local cache file and played from
 * there. Content stays hidden until media loads while visible, and the disposed flag guards the
 * data callback and video replay after destruction.
 */
using System;
using Qualetro;
using Qualetro.Relays;
using UnityEngine;
using UnityEngine.Video;

public class WidgetCrossPromotion : MonoBehaviour
{
	public IRelayLink<bool> onInitialized { get { return _onInitialized.link; } }

	private void Awake()
	{
		_onInitialized = new Relay<bool>();
		panel = GetComponentInParent<UIPanelController>();
		EventDelegate.Add(btnOpen.onClick, new EventDelegate(OnClick_Open));
		ToggleContents(false);
	}

	private void OnDestroy()
	{
		disposed = true;
		StopVideo();
	}

	private void OnEnable()
	{
		// The first enable only auto-starts, if configured. Later enables re-show with cached
		// data, and only if the widget was visible and data was fetched.
		if (!passFirstEnable)
		{
			passFirstEnable = true;
			if (autoStart)
			{
				AutoStart();
			}
			return;
		}
		if (visible && isFetchedData)
		{
			Show(null, true);
		}
	}

	private void AutoStart()
	{
		// The location key is the parent panel's name when usePanelName is set and a panel exists,
		// otherwise the serialized location enum's name.
		Init(usePanelName && panel != null ? panel.name : location.ToString(), OnStarted);
	}

	private void OnStarted(bool success)
	{
		if (success)
		{
			Show(null, true);
		}
	}

	private void DestroyWithScene()
	{
		disposed = true;
		Destroy(gameObject);
	}

	public void Init(AnalyticHelper.CrossPromotionLocations location, Action<bool> onLoad)
	{
		Init(location.ToString(), onLoad);
	}

	public void Init(string location, Action<bool> onLoad)
	{
		currentLocation = location;
		onLoaded = onLoad;
		isWatingData = true;
		RequestManager.GetText(GameSettings.Instance.crossPromotionDataUrl,
			text =>
			{
				data = JsonUtility.FromJson<PromotionInfo>(text);
				// Success means the text parsed to a non-null object.
				OnInitialized(data != null);
			},
			error => OnInitialized(false));
	}

	private void OnInitialized(bool success)
	{
		if (disposed)
		{
			return;
		}
		isWatingData = false;
		isFetchedData = success;
		onLoaded?.Invoke(success);
		_onInitialized.Dispatch(success);
	}

	public void Show(Action<bool> onShow, bool useLastData = false)
	{
		// Without usable data it fetches again, then calls itself with useLastData true so the
		// second pass reaches display.
		if (!useLastData || !isFetchedData)
		{
			Init(currentLocation, success =>
			{
				if (success)
				{
					Show(onShow, true);
				}
				else
				{
					onShow?.Invoke(false);
				}
			});
			return;
		}
		visible = true;
		lblTitle.text = data.title;
		ResetVideo();
		if (type == MediaType.video)
		{
			PlayVideo(onShow);
			return;
		}
		isWatingMedia = true;
		RequestUtil.Texture(MediaUrl(data.image), texVideo, success =>
		{
			isWatingMedia = false;
			hasMedia = success;
			// Hide may run while the texture loads, so content appears only if still visible.
			ToggleContents(success && visible);
			if (success)
			{
				AnalyticHelper.ReportCrossPromotionView(currentLocation, data.app);
			}
			onShow?.Invoke(success);
		});
	}

	public void Hide()
	{
		visible = false;
		StopVideo();
		ToggleContents(false);
	}

	private void ToggleContents(bool enabled)
	{
		lblTitle.gameObject.SetActive(enabled);
		btnOpen.gameObject.SetActive(enabled);
		texVideo.gameObject.SetActive(enabled);
	}

	private void ResetVideo()
	{
		StopVideo();
		hasMedia = false;
		texVideo.mainTexture = null;
	}

	private void PlayVideo(Action<bool> onShow)
	{
		string url = MediaUrl(data.video);
		string cachedFilepath = RequestUtil.GetCacheFilepath(url);
		// When the file is not cached, it downloads it, and FetchVideo calls back into this
		// method, which then finds the cached file.
		if (!RequestUtil.IsCachedFile(cachedFilepath))
		{
			FetchVideo(url, cachedFilepath, onShow);
			return;
		}
		video.url = cachedFilepath;
		video.Play();
		// Whether media counts as shown depends on isPlaying right after Play.
		hasMedia = video.isPlaying;
		ToggleContents(hasMedia && visible);
		if (hasMedia)
		{
			AnalyticHelper.ReportCrossPromotionView(currentLocation, data.app);
		}
		onShow?.Invoke(hasMedia);
	}

	private void FetchVideo(string url, string cachedFilepath, Action<bool> onShow)
	{
		isWatingMedia = true;
		RequestManager.GetByte(url,
			bytes =>
			{
				isWatingMedia = false;
				// Creates the cache folder first because it may not exist yet.
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(cachedFilepath));
				System.IO.File.WriteAllBytes(cachedFilepath, bytes);
				if (!disposed)
				{
					PlayVideo(onShow);
				}
			},
			error =>
			{
				isWatingMedia = false;
				onShow?.Invoke(false);
			});
	}

	private void StopVideo()
	{
		if (video != null && video.isPlaying)
		{
			video.Stop();
		}
	}

	private string MediaUrl(string path)
	{
		// A relative media path resolves against the data URL's folder; an absolute URL replaces
		// it.
		return new Uri(new Uri(GameSettings.Instance.crossPromotionDataUrl), path).AbsoluteUri;
	}

	public void Click()
	{
		Application.OpenURL(data.link);
		AnalyticHelper.ReportCrossPromotionClick(currentLocation, data.app);
	}

	private void OnClick_Open()
	{
		Click();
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
