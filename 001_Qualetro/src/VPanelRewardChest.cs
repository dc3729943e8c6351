/*
 * Chest reward panel built on the purchase-complete panel. It shows a free-claim button for a free
 * chest; otherwise it shows the ad button if that is enabled, or hides it. Claiming plays the
 * chest's opening animation and then shows the reward with a coin burst. An ad success first
 * claims the chest reward, then draws an extra reward and shows it in a second panel. Back and
 * close are ignored until the opening animation ends.
 */
using System;
using Qualetro;
using UnityEngine;

public class VPanelRewardChest : VPanelCompleteBuy
{
    [Space]
    [SerializeField]
    protected UILabel lblAmount;
    [SerializeField]
    protected UISprite sprReward;

    [Space]
    [SerializeField]
    private AnimationEndListener animChest;

    [Space]
    [SerializeField]
    private UIWidget widButtons;

    [SerializeField]
    private WidgetProductBuy btnAd;
    [SerializeField]
    private UIButton btnClaimFree;

    private bool isReady;

    public override void GoBack()
    {
        if (isReady == false)
        {
            return;
        }

        base.GoBack();
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        animChest.Play("Chest_Idle");
    }

    public override void Init(ProductInfo product)
    {
        base.Init(product);

        // The ChestProduct overload rebuilds product but keeps the price set by base.Init, so a
        // free chest keeps a price with no money type.
        Init(new ChestProduct { type = product.type, amount = product.amount });
    }

    public virtual void Init(ChestProduct reward)
    {
        // 닫을 수 없게 초기화
        isReady = false;

        // 보상을 구매하지 않았거나 광고 재생을 실패한 경우에는 보상 주사위를 보여주지 않는다
        if (reward.amount <= 0)
        {
            // This closes through the base handler, which skips the isReady check that blocks this
            // panel's own close.
            base.OnClick_Close();
            return;
        }

        // 보상 설정
        this.product = new ProductInfo { type = reward.type, amount = reward.amount, price = product != null ? product.price : Money.NOT_AVAILABLE };
    }

    protected override void OnStart()
    {
        base.OnStart();

        // The ad button's product is one reward at the ad price, and it reports its result to
        // OnCompleteBuy.
        btnAd.Init(new ProductInfo { type = ProductItemType.reward, amount = 1, price = Money.DEFAULT_PRICE_AD }, GetPanelType(), null, null, OnCompleteBuy);
        EventDelegate.Set(btnClaimFree.onClick, OnClick_ClaimFree);

        // A chest given free can be claimed; the ad adds the more reward.
        if (product.price.type == MoneyType.none)
        {
            btnClaimFree.gameObject.SetActive(true);
        }
        else if (btnAd.isEnabled)
        {
            btnClaimFree.gameObject.SetActive(false);

            btnAd.transform.localPosition = Vector3.zero;
        }
        else
        {
            btnAd.gameObject.SetActive(false);
        }
    }

    protected virtual ChestProduct PickReward()
    {
        return new ChestProduct { type = product.type, amount = product.amount };
    }

    protected virtual ChestProduct PickMoreReward()
    {
        return ChestProduct.Draw(Constants.MORE_CHESTS, Constants.MORE_CHEST_WEIGHTS, Constants.MORE_CHEST_WEIGHT_SUM);
    }

    protected override void OnClick_Close()
    {
        if (isReady == false)
        {
            return;
        }

        base.OnClick_Close();
    }

    private void OnClick_ClaimFree()
    {
        ChestProduct reward = PickReward();
        // The opening animation starts only once the claim calls back.
        reward.ClaimFreeChestReward(() => Open(reward));
    }

    // The ad's more reward, granted and shown in the more panel, after the chest's own.
    private void OnCompleteBuy(bool success)
    {
        if (success == false)
        {
            base.OnClick_Close();
            return;
        }

        OnClick_ClaimFree();
        ChestProduct more = PickMoreReward();
        // The extra panel is named after this panel's type with _more added, and it is cast to
        // VPanelCompleteBuy so the extra reward can be passed with no price.
        more.ClaimFreeChestReward(() => (navigationController.OpenPanel(GetPanelType() + "_more") as VPanelCompleteBuy).Init(new ProductInfo { type = more.type, amount = more.amount, price = Money.NOT_AVAILABLE }));
    }

    private void Open(ChestProduct reward)
    {
        widButtons.gameObject.SetActive(false);

        // The sprite and amount are cleared so that nothing shows while the chest opens.
        sprReward.spriteName = string.Empty;
        lblAmount.text = string.Empty;

        animChest.Play("Chest_Open", () =>
        {
            isReady = true;
            sprReward.spriteName = reward.type.ToString();
            lblAmount.text = $"{reward.amount}";

            // Only a coin reward gets a burst, counted up from 0. Any other type passes 0, which
            // leaves the burst off.
            ResetCoinButst(0, reward.type == ProductItemType.coin ? reward.amount : 0);
            PlayCoinButst();
        });

        AudioToolkitUtil.PlaySFX("ui_chest_open");
    }
}
