/*
 * Caches prefab assets by resource path and instantiates copies on request. Awake registers the
 * common paths, which survive Clear. It also loads a path-to-prefab map that AddPool consults
 * before falling back to Resources.Load. SpawnPrefab adds the path on first use and returns a new
 * instance under the given parent; the cache holds assets, not reused instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public sealed class PrefabPool : Qualetro.SingletonMB<PrefabPool>
{
	public const string PREFAB_FORCE_REPULSOR = "Game/ForceRepulsor";

	public const string PREFAB_FORCE_ATTRACTOR = "Game/ForceAttractor";

	public const string PREFAB_VFX_FLAG_CONFETTI = "VFX_Effect/VfxFlagConfetti";

	public const string PREFAB_VFX_UI_SCORE_PLUS = "VFX_Effect/VfxUIScorePlus";

	public const string PREFAB_VFX_UI_COMBO_PLUS = "VFX_Effect/VfxUIComboCount";

	public const string PREFAB_VFX_UI_COMBO_SHOW = "VFX_Effect/VfxUIComboShow";

	public const string PREFAB_VFX_BALL_MERGE = "VFX_Effect/VfxBallMerge";

	public const string PREFAB_VFX_GARBGE_MERGE = "VFX_Effect/VfxDummyExplode";

	public const string PREFAB_VFX_COIN_GET = "VFX_Effect/VfxCoinGet";

	public const string PREFAB_VFX_CHEST_GET = "VFX_Effect/VfxChestGet";

	public const string PREFAB_VFX_BOMB_EXPLODE = "VFX_Effect/VfxBombExplode";

	public const string PREFAB_VFX_LEVEL_UP_EXPLODE = "VFX_Effect/VfxMergeUpExplode";

	public const string PREFAB_VFX_MAGNET_EXPLODE = "VFX_Effect/VfxMagnetExplode";

	public const string PREFAB_VFX_SHAKE = "VFX_Effect/VfxShake";

	public const string PREFAB_VFX_REMOVE = "VFX_Effect/VfxTrash";

	private Dictionary<string, GameObject> pool;

	private List<string> commonPrefabs;

	private Dictionary<string, GameObject> uniquePrefabs;

	private void Awake()
	{
		pool = new Dictionary<string, GameObject>();
		// Common paths include the Ball prefab of every unit style at every level from 0 to
		// UNIT_LEVEL_MAX, with duplicates removed. This needs UnitStyles.Instance to exist when
		// Awake runs.
		commonPrefabs = new List<string>
		{
			"Game/ForceRepulsor",
			"Game/ForceAttractor",
			"VFX_Effect/VfxUIScorePlus",
			"VFX_Effect/VfxUIComboCount",
			"VFX_Effect/VfxUIComboShow",
			"VFX_Effect/VfxCoinGet",
			"VFX_Effect/VfxChestGet",
			"VFX_Effect/VfxDummyExplode"
		}.Concat((from v in UnitStyles.Instance.ids
			from level in Enumerable.Range(0, Constants.UNIT_LEVEL_MAX + 1)
			select UnitStyles.Instance[v].GetUnitPrefab(UnitType.Ball, level)).Distinct()).ToList();
		uniquePrefabs = new Dictionary<string, GameObject>();
		foreach (Qualetro.StringKeyValuePair<GameObject> bg in Resources.Load<Qualetro.PostprocessPrefabList>("PostprocessPrefabList").list)
		{
			// Dictionary.Add throws if the list repeats a key.
			uniquePrefabs.Add(bg.key, bg.value);
		}
	}

	public void InitPool(string[] prefabs, int poolSize = 3)
	{
		foreach (string prefab in prefabs)
		{
			AddPool(prefab, poolSize);
		}
	}

	public void AddPool(string prefab, int poolSize = 3, bool isCommon = false)
	{
		// Marking a path as common happens before the duplicate check, so a path that is already
		// cached can still be protected from Clear.
		if (isCommon && !commonPrefabs.Contains(prefab))
		{
			commonPrefabs.Add(prefab);
		}
		if (string.IsNullOrEmpty(prefab) || pool.ContainsKey(prefab))
		{
			return;
		}
		GameObject go;
		if (!uniquePrefabs.TryGetValue(prefab, out go))
		{
			go = Resources.Load<GameObject>(prefab);
		}
		// A path that fails to load is not cached, so the next call tries to load it again.
		if (go != null)
		{
			pool.Add(prefab, go);
		}
	}

	public void Clear()
	{
		// ToList copies the keys first, because removing from a dictionary while enumerating its
		// keys would throw.
		foreach (string prefab in pool.Keys.Except(commonPrefabs).ToList())
		{
			pool.Remove(prefab);
		}
	}

	public GameObject SpawnPrefab(string prefabPath, Transform parent, int poolSize = 3)
	{
		AddPool(prefabPath, poolSize);
		// If loading failed, the path is absent and the indexer throws KeyNotFoundException.
		return Instantiate(pool[prefabPath], parent);
	}
}
