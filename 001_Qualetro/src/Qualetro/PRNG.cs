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

    public float value => 0;

    public int Range(int max) {
      return 0;
    }
    public int Range(int min, int max) {
      return 0;
    }
    public float Range(float max) {
      return 0;
    }
    public float Range(float min, float max) {
      return 0;
    }
    public int Range(int min1, int max1, int min2, int max2) {
      return 0;
    }
    public float Range(float min1, float max1, float min2, float max2) {
      return 0;
    }

    public bool RandomBool() {
      return false;
    }

    public bool RandomBool(float chance) {
      return false;
    }

    // Plus/Minus
    public int RandomPN() {
      return 0;
    }
    public int RandomPN(float chance) {
      return 0;
    }

    public int Choice(int[] nums) {
      return 0;
    }
    public int Choice(int[] weight, int max) {
      return 0;
    }

    public string RandomString(int length) {
      return null;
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
      return 0;
    }


    public float Gauss(float mu, float sigma) {
      return 0;
    }
  }
}
