/*
 * Builds, once, a provider for every entry of the DataBindings table and serves them by name. Each
 * provider reads and writes through SafeData under its key, typed by the entry's kind, and starts
 * from the first-run default given by DefaultValue. Int lookups turn the number into its decimal
 * text and go through the same string-keyed map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro {
  /// <summary>
  /// The game's store of bound values: one provider a key, of the kind the binding table in Resources
  /// (DataBindings) gives it. Int keys are the same store under their number.
  /// </summary>
  public class DataContext : SingletonClass<DataContext>, IDataContext {
    public delegate void ValueChangedDelegate(IDataProvider provider);

    private readonly Dictionary<string, IDataProvider> providers = new Dictionary<string, IDataProvider>();

    private DataContext() {
      // JsonUtility cannot read a top-level array, so the table is read through ListWrapper's
      // items. An entry whose name repeats an earlier one replaces it.
      foreach (BindingInfo info in JsonUtility.FromJson<ListWrapper<BindingInfo>>(Resources.Load<TextAsset>("DataBindings").text).items) {
        providers[info.name] = CreateProvider(info);
      }
    }

    public IDataProvider GetData(int type) {
      // For example, 7 looks up the key "7".
      return GetData(type.ToString());
    }

    public IDataProvider GetData(string type) {
      IDataProvider provider;
      // A missing key returns null instead of throwing.
      return providers.TryGetValue(type, out provider) ? provider : null;
    }

    public void SetData(int type, object value) {
      SetData(type.ToString(), value);
    }

    public void SetData(string type, object value) {
      // The value goes through the provider's untyped SetValue, which converts it to the entry's
      // type. A value equal to the current one is neither written nor announced.
      GetData(type).SetValue(value);
    }

    private static IDataProvider CreateProvider(BindingInfo info) {
      // Every kind other than Float, String, Bool or BigInteger, Int included, gets an int
      // provider.
      switch (info.type) {
        case BindingFieldType.Float:
          return Create<float>(info.name, SafeData.Get, SafeData.Set);
        case BindingFieldType.String:
          return Create<string>(info.name, SafeData.Get, SafeData.Set);
        case BindingFieldType.Bool:
          return Create<bool>(info.name, SafeData.Get, SafeData.Set);
        case BindingFieldType.BigInteger:
          return Create<System.Numerics.BigInteger>(info.name, SafeData.Get, SafeData.Set);
        default:
          return Create<int>(info.name, SafeData.Get, SafeData.Set);
      }
    }

    private static IDataProvider Create<T>(string key, Func<string, T, SafeData.SyncMode, T> read, Action<string, T, SafeData.SyncMode> write) {
      object value = DefaultValue(key);
      // A default of another type falls back to default(T). For example, the int 1 on a Float
      // entry is not a float, so the entry reads 0 until it is set.
      return new DataProvider<T>(key, read, write, value is T ? (T)value : default(T));
    }

    // What a key reads on the first run, before anything sets it: the settings on, the starting item
    // stock and the prices from GameSettings, user level 1 with two clears to the next.
    private static object DefaultValue(string key) {
      GameSettings settings = GameSettings.Instance;
      // Keys that are not listed return null, and Create turns that into default(T): 0, false,
      // null or a zero BigInteger.
      switch (key) {
        case BindingDataType.SETTING_USE_SFX:
        case BindingDataType.SETTING_USE_BGM:
        case BindingDataType.SETTING_USE_VIBRATE:
          return true;
        case BindingDataType.ITEM_BOMB:
          return settings.initialItemBomb;
        case BindingDataType.ITEM_LEVEL_UP:
          return settings.initialItemLevelUp;
        case BindingDataType.ITEM_MAGNET:
          return settings.initialItemMagnet;
        case BindingDataType.ITEM_SHAKE:
          return settings.initialItemShake;
        case BindingDataType.PRICE_REVIVE:
          return settings.priceRevive;
        case BindingDataType.PRICE_STAGE_SKIP_1:
          return settings.priceStageSkip1;
        case BindingDataType.PRICE_STAGE_SKIP_2:
          return settings.priceStageSkip2;
        case BindingDataType.PRICE_UNIT_UNLOCK:
          return Constants.UNIT_PRICES[0];
        case BindingDataType.SHOP_AD_REWARD_AMOUNT:
          return settings.shopAdRewardAmount;
        case BindingDataType.USER_LEVEL_CURR:
          return 1;
        case BindingDataType.USER_LEVEL_NEXT:
        case BindingDataType.USER_LEVEL_PROGRESS_T:
          return 2;
        default:
          return null;
      }
    }
  }
}
