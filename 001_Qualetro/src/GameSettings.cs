/*
 * Holds the game's tunable values in one serialized asset shared through the SingletonSO base:
 * build info, ad and review pacing, continue limits, prices, starting units and items, collision
 * grid settings and test switches. Values are edited in the Unity Inspector, and code reads them
 * through properties, of which only version and buildNumber can be written. Field initializers are
 * only defaults for a newly created asset; once the asset is saved, its stored values replace
 * them.
 */
using UnityEngine;

using Qualetro;

public sealed class GameSettings : SingletonSO<GameSettings>
{
	/// <summary>
	/// [Space] only adds a gap between groups in the Inspector; it changes no data.
	/// </summary>
	[Space][SerializeField]
	private string _version;
	public string version {
		get { return _version; }
		// This and buildNumber are the only setters, so build info can be written from code while
		// every other setting is read-only through its property.
		set { _version = value; }
	}

	[SerializeField]
	private int _buildNumber;
	public int buildNumber {
		get { return _buildNumber; }
		set { _buildNumber = value; }
	}

	[Space][SerializeField]
	private string _iosTrackId;
	public string iosTrackId {
		get { return _iosTrackId; }
	}

	[Space][SerializeField]
	private bool _useDebugControls = false;
	public bool useDebugControls {
		get { return _useDebugControls; }
	}

	
	[Space][SerializeField]
	private bool _useCrossPromotion = false;
	[SerializeField]
	private string _crossPromotionDataUri;
	public string crossPromotionDataUrl {
		// The choice depends only on _useCrossPromotionTest: when it is true,
		// _crossPromotionDataTestUri is returned instead of _crossPromotionDataUri.
		get { return _useCrossPromotionTest ? _crossPromotionDataTestUri : _crossPromotionDataUri;  }
	}

	/// <summary>
	/// Public TEST_ fields are serialized by Unity without [SerializeField] and, unlike the other
	/// settings, can be changed by any code at run time.
	/// </summary>
	[Space]
	public bool TEST_DISABLE_ADS = false;

	[SerializeField]
	private bool _useCrossPromotionTest = false;
	[SerializeField]
	private string _crossPromotionDataTestUri;
	
	[SerializeField]
	private bool _alwaysShowCrossPromotion = false;
	public bool alwaysShowCrossPromotion {
		get { return _alwaysShowCrossPromotion; }
	}

	[Space][SerializeField]
	private int _firstBannerDelay;
	public int firstBannerDelay {
		get { return _firstBannerDelay; }
	}

	[Space][SerializeField]
	private int _interstitialFailureCount;
	public int interstitialFailureCount {
		get { return _interstitialFailureCount; }
	}

	[SerializeField]
	private int _interstitialCount;
	public int interstitialCount {
		get { return _interstitialCount; }
	}

	[SerializeField]
	private int _interstitialScore;
	public int interstitialScore {
		get { return _interstitialScore; }
	}

	[Space][SerializeField]
	private int _reviewInitialCount;
	public int reviewInitialCount {
		get { return _reviewInitialCount; }
	}

	[SerializeField]
	private int _reviewCount;
	public int reviewCount {
		get { return _reviewCount; }
	}

	[SerializeField]
	private int _reviewIgnoireTime;
	public int reviewIgnoireTime {
		get { return _reviewIgnoireTime; }
	}

	[Space][SerializeField]
	private float _timeLimitSceneToTitle = 30;
	public float timeLimitSceneToTitle {
		get { return _timeLimitSceneToTitle; }
	}
	
	[Space][SerializeField]
	private int _continueMaxCount;
	public int continueMaxCount {
		get { return _continueMaxCount; }
	}

	[SerializeField]
	private int _continueMinScore;
	public int continueMinScore {
		get { return _continueMinScore; }
	}

	[Space][SerializeField]
	private int _priceRevive = 100;
	public int priceRevive {
		get { return _priceRevive; }
	}

	[Space][SerializeField]
	private int _priceStageSkip1 = 50;
	public int priceStageSkip1 {
		get { return _priceStageSkip1; }
	}

	[SerializeField]
	private int _priceStageSkip2 = 50;
	public int priceStageSkip2 {
		get { return _priceStageSkip2; }
	}

	[Space, SerializeField]
	private int[] _skippedGoals = new int[] {};
	public int[] skippedGoals {
		get { return _skippedGoals; }
	}

	[Space, SerializeField]
	private int[] _initialUnits = new int[] {1, 2, 3, 4, 5, 6};

	public int[] initialUnits {
		get { return _initialUnits; }
	}

	[Space][SerializeField]
	private int _initialItemBomb = 0;
	public int initialItemBomb {
		get { return _initialItemBomb; }
	}
	[SerializeField]
	private int _initialItemLevelUp = 0;
	public int initialItemLevelUp {
		get { return _initialItemLevelUp; }
	}
	[SerializeField]
	private int _initialItemMagnet = 0;
	public int initialItemMagnet {
		get { return _initialItemMagnet; }
	}
	[SerializeField]
	private int _initialItemShake = 0;
	public int initialItemShake {
		get { return _initialItemShake; }
	}

	[Space][SerializeField]
	private int _shopAdRewardAmount = 300;
	public int shopAdRewardAmount {
		get { return _shopAdRewardAmount; }
	}

	[Space][SerializeField]
	private float _collisionGridScale = 0.1f;
	public float collisionGridScale {
		get { return _collisionGridScale; }
	}

	[SerializeField]
	private int _collisionCellSize = 16;
	public int collisionCellSize {
		get { return _collisionCellSize; }
	}

	[SerializeField]
	private int _collisionGridUpdatedTick = 5;
	public int collisionGridUpdatedTick {
		get { return _collisionGridUpdatedTick; }
	}

	public bool TEST_DISABLE_TUTORIAL = false;

	[Space][SerializeField]
	private float _unitSpawnJitterSize = 0.01f;
	public float unitSpawnJitterSize {
		get { return _unitSpawnJitterSize; }
	}

	[Space]
	public bool TEST_FORCE_UPDATE_SECRET = false;
	[Space]
	public bool TEST_DRAW_COLLISION_GRID = false;
}
