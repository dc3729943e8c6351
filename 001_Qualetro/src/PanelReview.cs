using DG.Tweening;
using SolriMex.Services;
using Qualetro;
using UnityEngine;

public sealed class PanelReview : PanelBase
{
    [Space]
    [SerializeField]
    private UIButton btnClose;

    [Space]
    [SerializeField]
    private int starsForIgnoire;

    [SerializeField]
    private int starsForOpenReview;
    
    [Space]
    [SerializeField]
    private UIButton btnStar1;

    [SerializeField]
    private UIButton btnStar2;

    [SerializeField]
    private UIButton btnStar3;

    [SerializeField]
    private UIButton btnStar4;

    [SerializeField]
    private UIButton btnStar5;

    [Space]
    [SerializeField]
    private AnimationEndListener animStars;

    protected override void OnAwake()
    {
        base.OnAwake();
        EventDelegate.Add(btnClose.onClick, OnClick_Close);
        EventDelegate.Add(btnStar1.onClick, OnClick_Star1);
        EventDelegate.Add(btnStar2.onClick, OnClick_Star2);
        EventDelegate.Add(btnStar3.onClick, OnClick_Star3);
        EventDelegate.Add(btnStar4.onClick, OnClick_Star4);
        EventDelegate.Add(btnStar5.onClick, OnClick_Star5);
    }

    protected override void OnStart()
    {
        btnStar1.startsEmpty = true;
        btnStar2.startsEmpty = true;
        btnStar3.startsEmpty = true;
        btnStar4.startsEmpty = true;
        btnStar5.startsEmpty = true;
    }

    private void OpenReviewOrClose(int star)
    {
        if (Metrics.UseStore)
        {
            var desc = Metrics.UseGooglePlay ? "google_pl.rev" : "ios_stor.rev";
            FirebaseAnalytics.App.LogEvent(desc, "n_stars", star.ToString(), null);
        }
        else
        {
            FirebaseAnalytics.App.LogEvent("no_stor.rev", "n_stars", star.ToString(), null);
        }

        Application.OpenURL(Metrics.CustomReviewUrl.VToStr());
        Close();
    }

    private void OnClick_Close()
    {
        Close();
    }

    private void OnClick_Yes()
    {
        Close();
    }

    private void OnClick_Star1()
    {
        animStars.OnAnimationEndsAction += () =>
        {
            this.OpenReviewOrClose(1);
        };
    }

    private void OnClick_Star2()
    {
        animStars.OnAnimationEndsAction += () =>
        {
            this.OpenReviewOrClose(2);
        };
    }

    private void OnClick_Star3()
    {
        animStars.OnAnimationEndsAction += () =>
        {
            this.OpenReviewOrClose(3);
        };
    }

    private void OnClick_Star4()
    {
        animStars.OnAnimationEndsAction += () =>
        {
            this.OpenReviewOrClose(4);
        };
    }

    private void OnClick_Star5()
    {
        animStars.OnAnimationEndsAction += () =>
        {
            this.OpenReviewOrClose(5);
        };
    }
}
