using System.Numerics;
using UnityEngine;

public class WidgetFormattedNumber : MonoBehaviour
{
	[Space]
	[SerializeField]
	private UILabel lblAmount;

	[SerializeField]
	private string template;

	public BigInteger amount { get; protected set; }

	public void Init(int amount)
	{
	}

	public void Init(BigInteger amount)
	{
	}

	public void Set(int amount)
	{
	}

	public void Set(BigInteger amount)
	{
	}
}
