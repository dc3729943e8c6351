/*
 * Keeps a BigInteger amount and shows it on a label. Every Init and Set overload, int ones
 * included after widening to BigInteger, ends in the BigInteger Set, so the property and label
 * stay in step.
 */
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
		this.Init((BigInteger)amount);
	}

	public void Init(BigInteger amount)
	{
		this.Set(amount);
	}

	public void Set(int amount)
	{
		this.Set((BigInteger)amount);
	}

	public void Set(BigInteger amount)
	{
		// The amount in short form (1.23M); the template, when set, places it with {0}.
		this.amount = amount;
		string text = Qualetro.NumericExtension.FormatNumber(amount);
		this.lblAmount.text = string.IsNullOrEmpty(this.template) ? text : string.Format(this.template, text);
	}
}
