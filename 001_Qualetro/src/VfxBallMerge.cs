using UnityEngine;

public sealed class VfxBallMerge : VfxParticleBase
{
    [Space, SerializeField]
    ParticleSystem ps_s;

    [Space, SerializeField]
    ParticleSystem ps_m;

    [Space, SerializeField]
    ParticleSystem ps_b;

    [SerializeField]
    ParticleSystem ps_b_color1;

    [SerializeField]
    ParticleSystem ps_b_color2;

    [SerializeField]
    ParticleSystem ps_b_color3;


    public override VfxParticleBase SetSize(System.Int32 size = 1)
    {
        // A size outside 1 to 3 leaves everything as it is and does not even activate the object.
        if (size < 1 || size > 3)
            return this;
        else
        {
            gameObject.SetActive(true);
            ps_s.gameObject.SetActive((size == 1));
            ps_m.gameObject.SetActive((size == 2));
            ps_b.gameObject.SetActive((size == 3));
            // Size 3 activates ps_b again, and sizes 1 and 2 activate ps_m, so at size 1 both ps_s
            // and ps_m end up active.
            var ps = (size == 3) ? ps_b : ps_m;
            ps.gameObject.SetActive(true);
            // The three colour systems are switched off for every valid size.
            ps_b_color1.gameObject.SetActive(false);
            ps_b_color2.gameObject.SetActive(false);
            ps_b_color3.gameObject.SetActive(false);
            return this;
        }
    }
}
