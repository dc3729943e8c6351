using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Qualetro
{
	/// <summary>
	/// Buys the store's products (Resources/StoreProducts, by StoreProductInfo id) through Unity IAP, started at its first
	/// use. A purchase answers its caller whether it was paid; a paid no-ads product sets NO_ADS. While a purchase waits for
	/// the store, its id stands in G.pendingPurchases, and the same product cannot be bought again. Restore asks the store
	/// to hand on again what was bought.
	/// </summary>
	public sealed class PurchaseControl : SingletonClass<PurchaseControl>, IStoreListener
	{
		private IStoreController controller;

		private IExtensionProvider extensions;

		private readonly Dictionary<string, Action<bool>> callbacks = new Dictionary<string, Action<bool>>();

		public bool isInited
		{
			get
			{
				return this.controller != null;
			}
		}

		public void Init()
		{
			if (this.isInited)
			{
				return;
			}
			if (G.pendingPurchases == null)
			{
				G.pendingPurchases = new List<string>();
			}
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach (StoreProductInfo info in JsonUtility.FromJson<ListWrapper<StoreProductInfo>>(Resources.Load<TextAsset>("StoreProducts").text).items)
			{
				builder.AddProduct(info.id, info.type, new IDs { { info.googlePlayId, "GooglePlay" }, { info.appleAppStoreId, "AppleAppStore" } });
			}
			UnityPurchasing.Initialize(this, builder);
		}

		public void Buy(string productId, Action<bool> onPurchased)
		{
			this.Init();
			if (!this.isInited || this.controller.products.WithID(productId) == null || G.pendingPurchases.Contains(productId))
			{
				if (onPurchased != null)
				{
					onPurchased(false);
				}
				return;
			}
			G.pendingPurchases.Add(productId);
			this.callbacks[productId] = onPurchased;
			this.controller.InitiatePurchase(productId);
		}

		public void Restore(Action<bool> onRestored)
		{
			this.Init();
			if (!this.isInited)
			{
				if (onRestored != null)
				{
					onRestored(false);
				}
				return;
			}
			this.extensions.GetExtension<IGooglePlayStoreExtensions>().RestoreTransactions(onRestored);
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			this.controller = controller;
			this.extensions = extensions;
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			Debug.LogWarning("[PurchaseControl] store unavailable: " + error);
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent)
		{
			string productId = purchaseEvent.purchasedProduct.definition.id;
			if (productId == ProductIds.PID_NO_ADS)
			{
				DataContext.Instance.SetData(BindingDataType.NO_ADS, true);
			}
			this.Finish(productId, true);
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
		{
			Debug.LogWarning("[PurchaseControl] purchase failed: " + failureReason);
			if (product != null)
			{
				this.Finish(product.definition.id, false);
			}
		}

		private void Finish(string productId, bool success)
		{
			G.pendingPurchases.Remove(productId);
			Action<bool> onPurchased;
			if (this.callbacks.TryGetValue(productId, out onPurchased))
			{
				this.callbacks.Remove(productId);
				if (onPurchased != null)
				{
					onPurchased(success);
				}
			}
		}
	}
}
