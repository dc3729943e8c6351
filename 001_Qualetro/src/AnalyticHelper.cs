/*
 * Turns game and ad events into analytics calls with no state of their own. Most Report methods
 * build a new string-keyed dictionary of parameters, mostly enum names from ToString plus the
 * player's PlayerData.MID as "account_id", and pass it with an event name to
 * AnalyticControl.TrackCustomEvent. Event names come either from an EventNames member's name or
 * from a literal such as "buy" or "use". The nested enums list the allowed locations and actions,
 * and a member's name is the exact string that gets logged, so renaming a member changes the data
 * sent. PlayerData values are read when each method runs, so the calling moment decides what is
 * logged.
 */
using System;
using System.Collections.Generic;
using Qualetro;
using UnityEngine;

public static class AnalyticHelper {
    
    /// <summary>
    /// A member's name is sent as-is under "button" by ReportReviewAction; for example, star3 logs
    /// the string "star3".
    /// </summary>
    public enum ReviewActions {
        close,
        yes,
        star1,
        star2,
        star3,
        star4,
        star5
    }
    
    public enum ReviewLocations {
        ingame,
        levelup
    }

    /// <summary>
    /// Supplies the "location" parameter of ReportBuy.
    /// </summary>
    public enum BuyLocations {
        title,
        shop,
        ingame,
        result,
        levelup,
        chest
    }

    public enum RewardActions {
        close,
        claim,
        claim_free,
        more
    }
    public enum CrossPromotionLocations {
        title,
        result,
        ingame,
    }

    public enum AgreementActions {
        first_agree,
        first_withdraw,
        option_agree,
        option_withdraw,
        option_privacypolicy
    }

    /// <summary>
    /// Sends the same CROSSPROMOTION_VIEW payload as ReportCrossPromotionView, but takes the
    /// location as an enum; the Obsolete attribute flags any remaining callers.
    /// </summary>
    [Obsolete]
    public static void ReportCrossPromotion(CrossPromotionLocations name,string app) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        // Dictionary.Add throws on a duplicate key, so each key may be added only once per
        // dictionary in every method here.
        list.Add("location", name.ToString());
        list.Add("app", app);
        list.Add("account_id", PlayerData.MID);
        
        AnalyticControl.TrackCustomEvent(EventNames.CROSSPROMOTION_VIEW.ToString(),list);
    }

    /// <summary>
    /// Logs REVIEW_ACTION with the pressed button's enum name and the account id.
    /// </summary>
    public static void ReportReviewAction(ReviewActions button) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        list.Add("button", button.ToString());
        list.Add("account_id", PlayerData.MID);
        AnalyticControl.TrackCustomEvent(EventNames.REVIEW_ACTION.ToString(),list);
    }
    
    /// <summary>
    /// Logs a purchase under the literal event "buy", combining product details and the purchase
    /// location with a snapshot of the four item counts.
    /// </summary>
    public static void ReportBuy(ProductInfo product, BuyLocations location) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        list.Add("product_name", product.type.ToString());
        // If product is a StoreProductInfo, its storeProductId is used. Otherwise the as-cast
        // yields null, the ?. gives null, and ?? falls back to product.id as text. A
        // StoreProductInfo whose storeProductId is null also falls back to the id.
        list.Add("product_id", (product as StoreProductInfo)?.storeProductId ?? product.id.ToString());
        list.Add("product_count", product.amount);
        list.Add("product_price", product.price.amount);
        list.Add("product_type", product.price.type.ToString());
        list.Add("location", location.ToString());
        // These counts are read at call time, so calling before or after the purchased items are
        // granted changes the logged numbers.
        list.Add("bomb", PlayerData.BombCount);
        list.Add("magnet", PlayerData.MagnetCount);
        list.Add("shake", PlayerData.ShakeCount);
        list.Add("levelup", PlayerData.LevelUpCount);
        list.Add("account_id", PlayerData.MID);
        AnalyticControl.TrackCustomEvent("buy",list);
    }
    /// <summary>
    /// Logs the literal event "use" with the current bomb, magnet, shake and level-up counts and
    /// the account id.
    /// </summary>
    public static void ReportUse(ProductInfo product) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        list.Add("bomb", PlayerData.BombCount);
        list.Add("magnet", PlayerData.MagnetCount);
        list.Add("shake", PlayerData.ShakeCount);
        list.Add("levelup", PlayerData.LevelUpCount);
        list.Add("account_id", PlayerData.MID);
        AnalyticControl.TrackCustomEvent("use",list);
    }
        
    /// <summary>
    /// The event name is whichever EventNames member the caller passes, so this one method can log
    /// TITLE_ACTION, PAUSE_ACTION and similar events, each with a free-form button string.
    /// </summary>
    public static void ReportButtonAction(EventNames action,string button) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        list.Add("button", button);
        list.Add("account_id", PlayerData.MID);
        AnalyticControl.TrackCustomEvent(action.ToString(),list);
    }

    /// <summary>
    /// Picks the literal event "first_start" when isStart is true and "first_end" otherwise;
    /// because isStart defaults to false, a call without it logs the end event.
    /// </summary>
    public static void ReportTutorialAction(TutorialTypes type,bool isStart=false) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        list.Add("account_id", PlayerData.MID);
        AnalyticControl.TrackCustomEvent(isStart?"first_start":"first_end",list);
    }
    /// <summary>
    /// Logs STAGE_START. "currentStage" is added only in Stage mode, so other modes send no stage
    /// key at all, and stage defaults to 0.
    /// </summary>
    public static void ReportGameStart(GameMode mode,int stage=0) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        list.Add("mode", mode.ToString());
        list.Add("difficult", PlayerData.Difficult.ToString());
        if (mode == GameMode.Stage) {
            list.Add("currentStage", stage);
        }
        
        list.Add("bomb", PlayerData.BombCount);
        list.Add("magnet", PlayerData.MagnetCount);
        list.Add("shake", PlayerData.ShakeCount);
        list.Add("levelup", PlayerData.LevelUpCount);
        list.Add("account_id", PlayerData.MID);
        AnalyticControl.TrackCustomEvent(EventNames.STAGE_START.ToString(),list);
       
    }
    /// <summary>
    /// A member's name is sent as "continue_by" by ReportGameContinue.
    /// </summary>
    public enum ContinueTypes {
        coin,
        ad
    }
    
    /// <summary>
    /// Unlike start and fail, this method always adds "currentStage", whatever the mode.
    /// </summary>
    public static void ReportGameContinue(GameMode mode, int stage,ContinueTypes name) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        list.Add("mode", mode.ToString());
        list.Add("difficult", PlayerData.Difficult.ToString());
        list.Add("currentStage",stage);
        list.Add("continue_by", name.ToString());
        list.Add("account_id", PlayerData.MID);
        
        AnalyticControl.TrackCustomEvent(EventNames.STAGE_CONTINUE.ToString(),list);
        
    }
    /// <summary>
    /// As in ReportGameStart, the stage number is included only in Stage mode.
    /// </summary>
    public static void ReportGameFail(GameMode mode,int stage) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        list.Add("mode", mode.ToString());
        list.Add("difficult", PlayerData.Difficult.ToString());
        if(mode==GameMode.Stage) list.Add("currentStage", stage);
        list.Add("account_id", PlayerData.MID);
        AnalyticControl.TrackCustomEvent(EventNames.STAGE_FAIL.ToString(),list);
    }

    /// <summary>
    /// Always includes "currentStage", in every mode.
    /// </summary>
    public static void ReportGameClear(GameMode mode,int stage) {
        Dictionary<string, object> list = new Dictionary<string, object>();
        list.Add("mode", mode.ToString());
        list.Add("difficult", PlayerData.Difficult.ToString());
        list.Add("currentStage", stage);
        list.Add("account_id", PlayerData.MID);
        AnalyticControl.TrackCustomEvent(EventNames.STAGE_CLEAR.ToString(),list);
    }
    
    public enum ResultActions {
        exit,
        revive,
        retry,
        next,
        skip,
        replay
    }

    public enum TitleActions {
        noads,
        option,
        rank,
        achievement,
        start,
        shop,
        book,
        click_l1,
        click_l2,
        click_l3,
        cancel_select,
        start_l1,
        start_l2,
        start_l3
    }

    public enum OptionActions {
        language,
        rate,
        credit,
        contact,
        moregames,
        noads,
        restore,
        policy,
        login,
        logout,
        rank,
        achievement
    }

    public enum TutorialTypes {
        first_move,
        first_drop,
        first_merge,
        first_clear_32,
        first_clear_256,
    }
    
    public enum PauseActions {
        language,
        rate,
        credit,
        contact,
        moregames,
        noads,
        restore,
        policy,
        login,
        logout,
        rank,
        achievement,
        option,
        resume,
        restart,
        exit
    }
    
    public enum ShopActions {
        gatcha,
        reward
    }
    
    public enum InGameActions {
        pause,
        shop,
        noads,
        levelup,
        click_bomb,
        click_levelup,
        click_magnet,
        click_shake,
        cancel_bomb,
        cancel_levelup,
        cancel_magnet,
        cancel_shake,
        use_bomb,
        use_levelup,
        use_magnet,
        use_shake,
        buy_bomb,
        buy_levelup,
        buy_magnet,
        buy_shake,
        cancel_buy_item
    }
    
    /// <summary>
    /// Events are logged under these exact member names through ToString; for example, STAGE_CLEAR
    /// is sent as "STAGE_CLEAR".
    /// </summary>
    public enum EventNames {
        AD_CLICK,
        AD_END,
        VIDEO_SHOW,
        CROSSPROMOTION_VIEW,
        CROSSPROMOTION_CLICK,
        AGREEMENT_ACTION,
        ATTEND_ACTION,
        REVIEW_ACTION,
        TITLE_ACTION,
        OPTION_ACTION,
        SHOP_ACTION,
        TUTORIAL_START,
        TUTORIAL_END,
        INGAME_ACTION,
        PAUSE_ACTION,
        RESULT_ACTION,
        STAGE_START,
        STAGE_CONTINUE,
        STAGE_RESULT_FAIL_ACTION,
        STAGE_RESULT_CLEAR_ACTION,
        STAGE_FAIL,
        STAGE_CLEAR,
        CHEST_GET,
        LEVELUP_EVEN,
        LEVELUP_ODD,
    }
    
    /// <summary>
    /// Supplies the "location" parameter of the enum overloads of ReportRewardAdClick and
    /// ReportRewardAdEnd.
    /// </summary>
    public enum RewardAdLocations {
        attend,
        shop,
        ingame,
        revive,
        reward,
        chest,
        levelup_even,
        levelup_odd,
        buy_bomb,
        buy_levelup,
        buy_magnet,
        buy_shake,
        stage,
    }

    public static void ReportLogin() {
    }


    /// <summary>
    /// The enum and string overloads send the same payload; the string overload lets a caller log a
    /// location that has no enum member.
    /// </summary>
    public static void ReportRewardAdClick(RewardAdLocations name) {
        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add("location",name.ToString());
        map.Add("account_id",PlayerData.MID);
        
        AnalyticControl.TrackCustomEvent(EventNames.AD_CLICK.ToString(),map);
    }
    /// <summary>
    /// Calling ToString on a null string throws a NullReferenceException, so name must not be null.
    /// </summary>
    public static void ReportRewardAdClick(string name) {
        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add("location",name.ToString());
        map.Add("account_id",PlayerData.MID);
        
        AnalyticControl.TrackCustomEvent(EventNames.AD_CLICK.ToString(),map);
    }
    
    /// <summary>
    /// Same payload as the click report, but under AD_END, for a rewarded ad that has finished.
    /// </summary>
    public static void ReportRewardAdEnd(RewardAdLocations name) {
        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add("location",name.ToString());
        map.Add("account_id",PlayerData.MID);
        
        AnalyticControl.TrackCustomEvent(EventNames.AD_END.ToString(),map);
    }
    
    public static void ReportRewardAdEnd(string name) {
        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add("location",name.ToString());
        map.Add("account_id",PlayerData.MID);
        
        AnalyticControl.TrackCustomEvent(EventNames.AD_END.ToString(),map);
    }

        
    /// <summary>
    /// Supplies the "location" parameter of ReportInterstitialAd, which logs under VIDEO_SHOW.
    /// </summary>
    public enum InterstitialAdLocations {
        pause,
        result,
        levelup_even,
        levelup_odd,
    }

    /// <summary>
    /// Logs VIDEO_SHOW with the interstitial location's enum name and the account id.
    /// </summary>
    public static void ReportInterstitialAd(InterstitialAdLocations name) {
        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add("location",name.ToString());
        map.Add("account_id",PlayerData.MID);
        AnalyticControl.TrackCustomEvent(EventNames.VIDEO_SHOW.ToString(),map);
    }
    /// <summary>
    /// String overload of the interstitial report; a null name throws at ToString, as in the
    /// rewarded ad overloads.
    /// </summary>
    public static void ReportInterstitialAd(string name) {
        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add("location",name.ToString());
        map.Add("account_id",PlayerData.MID);
        AnalyticControl.TrackCustomEvent(EventNames.VIDEO_SHOW.ToString(),map);
    }
        

    /// <summary>
    /// Logs CROSSPROMOTION_VIEW with a free-form location string and the promoted app name.
    /// </summary>
    public static void ReportCrossPromotionView(string location,string app) {
        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add("location",location);
        map.Add("app",app);
        map.Add("account_id",PlayerData.MID);
        AnalyticControl.TrackCustomEvent(EventNames.CROSSPROMOTION_VIEW.ToString(),map);
    }
    
    /// <summary>
    /// Logs CROSSPROMOTION_CLICK with the same parameters as the view report, so views and clicks
    /// can be paired by location and app.
    /// </summary>
    public static void ReportCrossPromotionClick(string location,string app) {
        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add("location",location);
        map.Add("app",app);
        map.Add("account_id",PlayerData.MID);
        AnalyticControl.TrackCustomEvent(EventNames.CROSSPROMOTION_CLICK.ToString(),map);
    }
        
        
      
}
