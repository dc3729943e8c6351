/*
 * Shows one group of objects and hides another according to a bool value in the data store. It
 * keeps both groups in step by listening for changes to that value until it is destroyed.
 */
using UnityEngine;

namespace Qualetro
{
    /// <summary>
    /// Follows one bool key of the binding store: while it is true the gameObjects show and the
    /// reversedGameObjects hide, and the reverse.
    /// </summary>
    public class BindGameObjectToggle : MonoBehaviour
    {
        [SerializeField]
        [PopupConstants(typeof(BindingDataType))]
        protected string bindingType;

        [SerializeField]
        protected GameObject[] gameObjects;

        [SerializeField]
        protected GameObject[] reversedGameObjects;

        private IDataProvider<bool> provider;

        protected virtual void Awake()
        {
            // The key must name a bool entry. An unknown key gives a null provider, and the
            // subscription on the next line then throws.
            provider = (IDataProvider<bool>)DataContext.Instance.GetData(bindingType);
            provider.onValueChanged += OnProviderValueChanged;
            // The current value is applied at once, because the event fires only on a later
            // change.
            OnValueChanged(provider.Value);
        }

        protected virtual void OnDestroy()
        {
            // Unsubscribing is needed because the provider stays in the store after this object is
            // gone.
            provider.onValueChanged -= OnProviderValueChanged;
        }

        private void OnProviderValueChanged(IDataProvider p)
        {
            OnValueChanged((bool)p.Value);
        }

        protected virtual void OnValueChanged(bool newValue)
        {
            foreach (GameObject go in gameObjects)
            {
                go.SetActive(newValue);
            }
            foreach (GameObject go in reversedGameObjects)
            {
                go.SetActive(!newValue);
            }
        }
    }
}
