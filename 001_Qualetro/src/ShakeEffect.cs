/*
 * Stores tunable shake settings as an asset and applies them to the board. Shake picks a style.
 * Each style nudges every unit not on its first spot with additive DOTween moves, plays the shake
 * sound, then shakes the camera root with strength scaled by shakeForceScale. The camera root is
 * reset to the given position both before and after its shake, so overlapping shakes do not drift
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;

public sealed class ShakeEffect : ScriptableObject
{
	public enum ShakeStyle
	{
		Random,
		Outside
	}

	[Space]
	[SerializeField]
	private ShakeStyle shakeStyle;

	[SerializeField]
	private float shakeForceScale;

	[Space]
	[SerializeField]
	private float shakeRandomSize;

	[Space]
	[SerializeField]
	private bool useShakeUpForce;

	[SerializeField]
	private float shakeUpSizeMin;

	[SerializeField]
	private float shakeUpSizeMax;

	[Space]
	[SerializeField]
	private float shakeCameraDuration;

	[SerializeField]
	private Vector3 shakeCameraStrength;

	[SerializeField]
	private int shakeCameraVibrato;

	[SerializeField]
	private float shakeCameraRandomness;

	[SerializeField]
	private bool shakeCameraFadeOut;

	public void Shake(List<Ball> units, Transform cameraRoot, Vector3 cameraRootPos)
	{
		switch (shakeStyle)
		{
		case ShakeStyle.Random:
			ShakeRandom(units, cameraRoot, cameraRootPos);
			break;
		case ShakeStyle.Outside:
			ShakeOutside(units, cameraRoot, cameraRootPos);
			break;
		}
	}

	private void ShakeRandom(List<Ball> units, Transform cameraRoot, Vector3 cameraRootPos)
	{
		(from v in units
			where !v.onFirstSpot
			select v).ToList().ForEach(delegate(Ball b)
		{
			// Picks a random 3D direction with a length between 40% and 100% of shakeRandomSize;
			// for example, size 1 gives 0.4 to 1.
			Vector3 offset = Random.onUnitSphere * Random.Range(shakeRandomSize * 0.4f, shakeRandomSize);
			b.transform.DOBlendableMoveBy(offset, shakeCameraDuration, false).SetEase(Ease.InOutSine);
			if (useShakeUpForce)
			{
				Vector2 direction = Random.insideUnitCircle.normalized;
				Vector3 upForce = new Vector3(direction.x, direction.y) * Random.Range(shakeUpSizeMin, shakeUpSizeMax);
				// Blendable moves add to the move above instead of replacing it, so this extra
				// push, lasting a third of the duration, sums with it.
				b.transform.DOBlendableMoveBy(upForce, shakeCameraDuration / 3f, false).SetEase(Ease.InSine);
			}
		});
		Qualetro.AudioToolkitUtil.PlaySFX("se_shake");
		Vector3 cameraStrength = shakeCameraStrength;
		cameraStrength.x *= shakeForceScale;
		cameraStrength.y *= shakeForceScale;
		cameraStrength.z *= shakeForceScale;
		// Finishing any running camera tween first stops its end position from overwriting the
		// reset on the next line.
		cameraRoot.DOComplete(false);
		cameraRoot.position = cameraRootPos;
		cameraRoot.DOShakePosition(shakeCameraDuration, cameraStrength, shakeCameraVibrato, shakeCameraRandomness, false, shakeCameraFadeOut).OnComplete(delegate
		{
			cameraRoot.position = cameraRootPos;
		});
	}

	private void ShakeOutside(List<Ball> units, Transform cameraRoot, Vector3 cameraRootPos)
	{
		(from v in units
			where !v.onFirstSpot
			select v).ToList().ForEach(delegate(Ball b)
		{
			Vector2 position = new Vector2(b.transform.position.x, b.transform.position.y);
			// Adding 1 keeps the divisor at least 1, so a unit at the center gets the full
			// strength and the division never hits zero.
			float distance = Vector2.Distance(position, new Vector2(GameManager.Instance.game.collisions.center.x, GameManager.Instance.game.collisions.center.y)) + 1f;
			// This force is not scaled by shakeForceScale. Every unit moves in the same direction,
			// by less the farther it is from the center. For example, strength x of 2 at distance
			// 3 gives 2 / 4 = 0.5.
			float forceX = shakeCameraStrength.x / distance;
			float forceY = shakeCameraStrength.y / distance;
			Vector3 force = new Vector3(forceX, forceY, 0f);
			b.transform.DOBlendableMoveBy(force, shakeCameraDuration, false).SetEase(Ease.InOutSine);
			if (useShakeUpForce)
			{
				Vector2 direction = Random.insideUnitCircle.normalized;
				Vector3 upForce = new Vector3(direction.x, direction.y) * Random.Range(shakeUpSizeMin, shakeUpSizeMax);
				b.transform.DOBlendableMoveBy(upForce, shakeCameraDuration / 3f, false).SetEase(Ease.InSine);
			}
		});
		Qualetro.AudioToolkitUtil.PlaySFX("se_shake");
		Vector3 cameraStrength = shakeCameraStrength;
		cameraStrength.x *= shakeForceScale;
		cameraStrength.y *= shakeForceScale;
		cameraStrength.z *= shakeForceScale;
		cameraRoot.DOComplete(false);
		cameraRoot.position = cameraRootPos;
		cameraRoot.DOShakePosition(shakeCameraDuration, cameraStrength, shakeCameraVibrato, shakeCameraRandomness, false, shakeCameraFadeOut).OnComplete(delegate
		{
			cameraRoot.position = cameraRootPos;
		});
	}
}
