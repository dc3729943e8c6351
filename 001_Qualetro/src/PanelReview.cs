/*
 * Shows a five-star rating panel. The static Ask counts stage clears in player prefs and opens the
 * panel when that count and RateControl's time rule allow it. OnAwake wires the close button and
 * the five star buttons. Each star click plays the star animation, and only when it ends does the
 * panel report the chosen count with the platform and location. It then asks RateControl to show
 * its prompt if enough stars were given, and closes.
 */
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

    private const string CLEAR_COUNT = "_RATE_CLEAR_COUNT";

    private AnalyticHelper.ReviewLocations location;

    // From the reviewInitialCount-th stage clear on, a level-up and every reviewCount-th clear ask RateControl, whose
    // rule is the minutes since it last asked (reviewIgnoireTime); it goes on asking until rated.
    public static void Ask(UINavigationController navigation, AnalyticHelper.ReviewLocations location)
    {
        GameSettings settings = GameSettings.Instance;
        // The counter is stored before any check, so every call counts, including the many that
        // open nothing.
        int count = PlayerPrefsEnvelope.GetInt(CLEAR_COUNT) + 1;
        PlayerPrefsEnvelope.SetInt(CLEAR_COUNT, count);
        // The only rule passed is the time one, so RateControl decides on elapsed time alone.
        List<RatePromptRule> rules = new List<RatePromptRule> { new RatePromptRule { condition = RateCondition.Time, amount = settings.reviewIgnoireTime } };
        // Example with reviewInitialCount 3 and reviewCount 5: counts 3, 8, 13 pass the modulo
        // test, while count 5 passes only from the levelup location. RateControl is consulted only
        // after the count test has passed.
        if (count >= settings.reviewInitialCount && (location == AnalyticHelper.ReviewLocations.levelup || (count - settings.reviewInitialCount) % settings.reviewCount == 0)
            && RateControl.Instance.ShouldPrompt(RatePromptType.ConditionPassed, RatePromptRepeatType.Rated, rules))
        {
            // location is set on the opened panel and is read only by the analytics report in
            // OpenReviewOrClose.
            navigation.OpenPanel<PanelReview>().location = location;
        }
    }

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
        // Android and iPhone players each get their own event name; every other platform, the
        // editor included, reports the generic one.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            var desc = Application.platform == RuntimePlatform.Android ? "google_pl.rev" : "ios_stor.rev";
            AnalyticControl.TrackCustomEvent(desc, new Dictionary<string, string> { { "n_stars", star.ToString() }, { "location", location.ToString() } });
        }
        else
        {
            AnalyticControl.TrackCustomEvent("no_stor.rev", new Dictionary<string, string> { { "n_stars", star.ToString() }, { "location", location.ToString() } });
        }

        // With starsForOpenReview at 4, four or five stars show the prompt and one to three only
        // close; the panel closes either way.
        if (star >= starsForOpenReview)
        {
            RateControl.Instance.ShowPrompt();
        }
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
        // The report and close run in the animation's end callback, so nothing happens until the
        // star animation finishes.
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
