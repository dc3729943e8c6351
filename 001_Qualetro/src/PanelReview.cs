using System.Collections.Generic;
using DG.Tweening;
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
    }

    private void OpenReviewOrClose(int star)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            var desc = Application.platform == RuntimePlatform.Android ? "google_pl.rev" : "ios_stor.rev";
            AnalyticControl.TrackCustomEvent(desc, new Dictionary<string, string> { { "n_stars", star.ToString() } });
        }
        else
        {
            AnalyticControl.TrackCustomEvent("no_stor.rev", new Dictionary<string, string> { { "n_stars", star.ToString() } });
        }

        RateControl.Instance.ShowPrompt();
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
        animStars.Play(() =>
        {
            this.OpenReviewOrClose(1);
        });
    }

    private void OnClick_Star2()
    {
        animStars.Play(() =>
        {
            this.OpenReviewOrClose(2);
        });
    }

    private void OnClick_Star3()
    {
        animStars.Play(() =>
        {
            this.OpenReviewOrClose(3);
        });
    }

    private void OnClick_Star4()
    {
        animStars.Play(() =>
        {
            this.OpenReviewOrClose(4);
        });
    }

    private void OnClick_Star5()
    {
        animStars.Play(() =>
        {
            this.OpenReviewOrClose(5);
        });
    }
}
