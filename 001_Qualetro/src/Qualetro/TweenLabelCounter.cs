/*
 * Counts an integer on the sibling UILabel from one value to another as an NGUI tween. A Begin
 * overload or IncrCount sets from and to, resets the tween and copies onChange into onFinished; on
 * each step OnUpdate turns the factor into currentCount and prints it through format.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	[RequireComponent(typeof(UILabel))]
	[AddComponentMenu("NGUI/Tween/Label Counter")]
	public class TweenLabelCounter : UITweener
	{
		public int currentCount { get; protected set; }

		public float value
		{
			get
			{
				return (float)this.currentCount;
			}
			set
			{
				if (base.enabled)
				{
					// Takes a tween factor, not a count: it is clamped to 0..1, drawn once, and
					// then the tween stops; it is ignored while the tween is disabled.
					this.OnUpdate(Mathf.Clamp01(value), false);
					base.enabled = false;
				}
			}
		}

		public static TweenLabelCounter Begin(GameObject go, float duration, int from, int to)
		{
			TweenLabelCounter tweenLabelCounter = UITweener.Begin<TweenLabelCounter>(go, duration);
			tweenLabelCounter.from = from;
			tweenLabelCounter.to = to;
			tweenLabelCounter.currentCount = 0;
			// Overwrites any inspector format with plain {0}; the shorter overload keeps the
			// format as it is.
			tweenLabelCounter.format = "{0}";
			tweenLabelCounter.ResetToBeginning();
			tweenLabelCounter.AddOnChange();
			if (duration <= 0f)
			{
				tweenLabelCounter.Sample(1f, true);
				tweenLabelCounter.enabled = false;
			}
			return tweenLabelCounter;
		}

		public static TweenLabelCounter Begin(GameObject go, float duration, int to)
		{
			TweenLabelCounter tweenLabelCounter = UITweener.Begin<TweenLabelCounter>(go, duration);
			// Continues from the previous target rather than from the count currently shown.
			tweenLabelCounter.from = tweenLabelCounter.to;
			tweenLabelCounter.to = to;
			tweenLabelCounter.ResetToBeginning();
			tweenLabelCounter.AddOnChange();
			if (duration <= 0f)
			{
				tweenLabelCounter.Sample(1f, true);
				tweenLabelCounter.enabled = false;
			}
			return tweenLabelCounter;
		}

		private void Awake()
		{
			this.uiLabel = base.GetComponent<UILabel>();
		}

		protected override void OnUpdate(float factor, bool isFinished)
		{
			if (this.from > this.to)
			{
				// Both branches round toward from, so to appears only at factor 1: counting 10
				// down to 0 at factor 0.55 gives Ceil(4.5) = 5, and counting 0 up to 10 gives
				// Floor(5.5) = 5.
				this.currentCount = (int)Mathf.Clamp(Mathf.Ceil((float)this.to + (float)(this.from - this.to) * (1f - factor)), this.to, this.from);
			}
			else
			{
				this.currentCount = (int)Mathf.Clamp(Mathf.Floor((float)this.to + (float)(this.from - this.to) * (1f - factor)), this.from, this.to);
			}
			this.uiLabel.text = string.Format(this.format, this.currentCount);
		}

		/// <summary>
		/// Begin clears onFinished, so the onChange delegates are added back to it each time; they
		/// run when the count reaches its target.
		/// </summary>
		private void AddOnChange()
		{
			for (int i = 0; i < this.onChange.Count; i++)
			{
				EventDelegate.Add(this.onFinished, this.onChange[i]);
			}
		}

		public void IncrCount(int amount)
		{
			// Jumps the count by amount at once and then restores to: with count 5, to 20 and
			// amount 3 it shows 8 and leaves to at 20.
			int oldTarget = this.to;
			this.from = this.currentCount;
			this.to = this.currentCount + amount;
			this.ResetToBeginning();
			this.AddOnChange();
			this.Sample(1f, true);
			this.enabled = false;
			this.to = oldTarget;
		}

		[SerializeField]
		private UILabel uiLabel;

		[SerializeField]
		private string format;

		public List<EventDelegate> onChange = new List<EventDelegate>();

		public int from;

		public int to;
	}
}
