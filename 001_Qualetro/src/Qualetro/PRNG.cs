using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Qualetro {
  public sealed class PRNG<T> where T : IRandomNumberGenerator {

    public const string AVAILABLE_CHARS       = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789`~!@#$%^&*()-_=+|[]{};:',./<>?";
    public const string AVAILABLE_ALPHA_CHARS = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
    public const string AVAILABLE_ALPHANUM_CHARS = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

    private T          rnd;

    public PRNG(T rnd) {
      this.rnd = rnd;
    }

    // 0 <= value < 1
    public float value => rnd.Next();

    public int Range(int max) {
      return Range(0, max);
    }
    // max is excluded, as in UnityEngine.Random.Range(int, int)
    public int Range(int min, int max) {
      return min + (int)((double)value * (max - min));
    }
    public float Range(float max) {
      return Range(0f, max);
    }
    public float Range(float min, float max) {
      return min + value * (max - min);
    }
    // a value from either range, each picked half of the time
    public int Range(int min1, int max1, int min2, int max2) {
      return RandomBool() ? Range(min1, max1) : Range(min2, max2);
    }
    public float Range(float min1, float max1, float min2, float max2) {
      return RandomBool() ? Range(min1, max1) : Range(min2, max2);
    }

    public bool RandomBool() {
      return RandomBool(0.5f);
    }

    // true with the given chance (0 to 1)
    public bool RandomBool(float chance) {
      return value < chance;
    }

    // Plus/Minus
    public int RandomPN() {
      return RandomBool() ? 1 : -1;
    }
    public int RandomPN(float chance) {
      return RandomBool(chance) ? 1 : -1;
    }

    public int Choice(int[] nums) {
      return nums[Range(nums.Length)];
    }
    // index picked with the chance weight[i] / max; max is the sum of the weights, and -1 when
    // the weights add up to less than max and none is hit
    public int Choice(int[] weight, int max) {
      int r = Range(max);
      for (int i = 0; i < weight.Length; i++) {
        r -= weight[i];
        if (r < 0) {
          return i;
        }
      }
      return -1;
    }

    public string RandomString(int length) {
      var chars = new char[length];
      for (int i = 0; i < length; i++) {
        chars[i] = AVAILABLE_CHARS[Range(AVAILABLE_CHARS.Length)];
      }
      return new string(chars);
    }


    private Nullable<float> gaussNext;


    // 3 parameter Triangular distribution.
    // @param float low lower range
    // @param float high high range
    // @param nullable float mode mode
    // @return float random floating point number
    public float Triangular(float low=0.0f
                          , float high=1.0f
                          , float? mode=null) {
      if (high == low) {
        return low;
      }
      float u = value;
      float c = mode.HasValue ? (mode.Value - low) / (high - low) : 0.5f;
      if (u > c) {
        u    = 1.0f - u;
        c    = 1.0f - c;
        (low, high) = (high, low);
      }
      return low + (high - low) * Mathf.Sqrt(u * c);
    }


    // Gaussian distribution, mu is the mean and sigma the standard deviation. Each pair of
    // uniform values gives two normal values (Box-Muller); the second is kept for the next call.
    public float Gauss(float mu, float sigma) {
      float? z = gaussNext;
      gaussNext = null;
      if (!z.HasValue) {
        float x2pi  = value * 2.0f * Mathf.PI;
        float g2rad = Mathf.Sqrt(-2.0f * Mathf.Log(1.0f - value));
        z         = Mathf.Cos(x2pi) * g2rad;
        gaussNext = Mathf.Sin(x2pi) * g2rad;
      }
      return mu + z.Value * sigma;
    }
  }
}
