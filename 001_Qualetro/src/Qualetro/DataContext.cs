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
      foreach (BindingInfo info in JsonUtility.FromJson<ListWrapper<BindingInfo>>(Resources.Load<TextAsset>("DataBindings").text).items) {
        providers[info.name] = CreateProvider(info);
      }
    }

    public IDataProvider GetData(int type) {
      return GetData(type.ToString());
    }

    public IDataProvider GetData(string type) {
      IDataProvider provider;
      return providers.TryGetValue(type, out provider) ? provider : null;
    }

    public void SetData(int type, object value) {
      SetData(type.ToString(), value);
    }

    public void SetData(string type, object value) {
      GetData(type).SetValue(value);
    }

    private static IDataProvider CreateProvider(BindingInfo info) {
      switch (info.type) {
        case BindingFieldType.Float:
          return new DataProvider<float>(info.name, SafeData.Get, SafeData.Set);
        case BindingFieldType.String:
          return new DataProvider<string>(info.name, SafeData.Get, SafeData.Set);
        case BindingFieldType.Bool:
          return new DataProvider<bool>(info.name, SafeData.Get, SafeData.Set);
        case BindingFieldType.BigInteger:
          return new DataProvider<System.Numerics.BigInteger>(info.name, SafeData.Get, SafeData.Set);
        default:
          return new DataProvider<int>(info.name, SafeData.Get, SafeData.Set);
      }
    }
  }
}
