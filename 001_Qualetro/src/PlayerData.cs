using System;
using Newtonsoft.Json;
using Qualetro;

/// <summary>
/// The player's own data: values of any serialisable type kept as JSON through SafeData, the player's id,
/// the owned, new and chosen skins and the item stock of the binding store.
/// </summary>
public static class PlayerData
{
	private const SafeData.SyncMode SYNC_MODE = SafeData.SyncMode.Encrypt;

	private const string KEY_MID = "MID";

	private const string KEY_UNIT_OWNED = "UNIT_OWNED_";

	private const string KEY_UNIT_NEW = "UNIT_NEW_";

	private const string KEY_UNIT_DEFAULT = "UNIT_DEFAULT";

	private static readonly string[] ITEM_KEYS = { BindingDataType.ITEM_BOMB, BindingDataType.ITEM_LEVEL_UP, BindingDataType.ITEM_MAGNET, BindingDataType.ITEM_SHAKE };

	private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { Converters = { new SafeIntConverter() } };

	public static int Difficult;

	public static string MID
	{
		get
		{
			string mid = SafeData.Get(KEY_MID, (string)null, SYNC_MODE);
			if (mid == null)
			{
				mid = Guid.NewGuid().ToString("N");
				SafeData.Set(KEY_MID, mid, SYNC_MODE);
			}
			return mid;
		}
	}

	public static int BombCount => GetInt(BindingDataType.ITEM_BOMB);

	public static int MagnetCount => GetInt(BindingDataType.ITEM_MAGNET);

	public static int ShakeCount => GetInt(BindingDataType.ITEM_SHAKE);

	public static int LevelUpCount => GetInt(BindingDataType.ITEM_LEVEL_UP);

	public static T Get<T>(string key, T defaultValue)
	{
		string json = SafeData.Get(key, (string)null, SYNC_MODE);
		return json == null ? defaultValue : JsonConvert.DeserializeObject<T>(json, settings);
	}

	public static void Set<T>(string key, T value)
	{
		SafeData.Set(key, JsonConvert.SerializeObject(value, settings), SYNC_MODE);
	}

	// The default skin is owned from the start.
	public static bool IsUnitOwned(int id)
	{
		return id == Constants.UNIT_IDS_WITH_DEFAULT[0] || Get(KEY_UNIT_OWNED + id, false);
	}

	// A unit won is new until the unit list has shown it.
	public static void SetUnitOwned(int id)
	{
		Set(KEY_UNIT_OWNED + id, true);
		Set(KEY_UNIT_NEW + id, true);
	}

	public static bool IsNew(int id)
	{
		return Get(KEY_UNIT_NEW + id, false);
	}

	public static void SetUnitSeen(int id)
	{
		Set(KEY_UNIT_NEW + id, false);
	}

	// The chosen skin, played from the next start too.
	public static int DefaultUnit => Get(KEY_UNIT_DEFAULT, Constants.UNIT_IDS_WITH_DEFAULT[0]);

	public static void SelectUnit(int id)
	{
		Set(KEY_UNIT_DEFAULT, id);
		Game.unitStyle = UnitStyles.Instance[id];
	}

	// The binding that keeps an item's stock.
	public static string GetItemKey(ProductItemType type)
	{
		return ITEM_KEYS[(int)type - (int)ProductItemType.bomb];
	}

	// A stage clear is one step of the user level: PROGRESS_C counts up to PROGRESS_T, then CURR becomes NEXT and the
	// next level takes as many clears as its number. Returns the level reached, or 0.
	public static int AddUserLevelProgress()
	{
		IDataContext data = DataContext.Instance;
		int count = GetInt(BindingDataType.USER_LEVEL_PROGRESS_C) + 1;
		int level = GetInt(BindingDataType.USER_LEVEL_NEXT);
		bool levelUp = count >= GetInt(BindingDataType.USER_LEVEL_PROGRESS_T);
		if (levelUp)
		{
			count = 0;
			data.SetData(BindingDataType.USER_LEVEL_CURR, level);
			data.SetData(BindingDataType.USER_LEVEL_NEXT, level + 1);
			data.SetData(BindingDataType.USER_LEVEL_PROGRESS_T, level + 1);
		}
		data.SetData(BindingDataType.USER_LEVEL_PROGRESS_C, count);
		data.SetData(BindingDataType.USER_LEVEL_PROGRESS, (float)count / GetInt(BindingDataType.USER_LEVEL_PROGRESS_T));
		return levelUp ? level : 0;
	}

	private static int GetInt(string key)
	{
		return ((IDataProvider<int>)DataContext.Instance.GetData(key)).Value;
	}

	private class SafeIntConverter : JsonConverter<SafeInt>
	{
		public override void WriteJson(JsonWriter writer, SafeInt value, JsonSerializer serializer)
		{
			writer.WriteValue((int)value);
		}

		public override SafeInt ReadJson(JsonReader reader, Type objectType, SafeInt existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			return Convert.ToInt32(reader.Value);
		}
	}
}
