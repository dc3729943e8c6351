/*
 * A Unity component holding a SpriteRenderer assigned in the inspector and exposing position,
 * size, radius and color through properties and setters; PPU and UPP can be read anywhere but set
 * only by this class.
 */
using UnityEngine;
using static UnityEngine.GameObject;

namespace Qualetro {
  public class SpriteObject : MonoBehaviour {
    [Space]
    [SerializeField] private SpriteRenderer sprite;

    public Vector3 position {
      get {
        return default;
      }
      set {
      }
    }

    /// <summary>
    /// Without an access modifier these fields are private, so pixelSize and unitSize are reachable
    /// only inside this class.
    /// </summary>
    Vector2 pixelSize;
    Vector2 unitSize;

    public float x { get {
                       return 0;
                     } }
    public float y { get {
                       return 0;
                     } }

    public float PPU { get; private set; }
    public float UPP { get; private set; }

    void Awake() {
    }

    public void Dispose() {
    }

    private float _radius;
    private float _size;

    public float radius { get {
                            return 0;
                          } set {
                            }
    }
    public float size { get {
                          return 0;
                        }
      set {
      }
    }

    public void SetSize(float size)
    {
    }

    public void SetColor(Color color)
    {
    }
  }
}
