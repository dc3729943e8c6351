// Stand-in for NGUI's UICenterOnChild (UI package not available outside Unity): named as a field type only; no centring.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
}
