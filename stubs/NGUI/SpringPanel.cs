// Stand-in for NGUI's SpringPanel (UI package not available outside Unity): named as a field type only; no spring motion.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
}
