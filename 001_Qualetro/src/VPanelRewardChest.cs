using System;
using Qualetro;
using UnityEngine;

public class VPanelRewardChest : VPanelCompleteBuy
{
    [Space]
    [SerializeField]
    private UILabel lblAmount;
    [SerializeField]
    private UISprite sprReward;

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
        animChest.SetAnimation("Chest_Idle", true);
    }

    public override void Init(ProductInfo product)
    {
        base.Init(product);

        Init((ChestProduct)product);
    }

    public virtual void Init(ChestProduct reward)
    {
        // 닫을 수 없게 초기화
        isReady = false;

        // 보상을 구매하지 않았거나 광고 재생을 실패한 경우에는 보상 주사위를 보여주지 않는다
        if (reward == null)
        {
            OnClick_Close();
            return;
        }

        // 보상 설정
        this.product = reward;

        // 보상에 들어 있는 제품 구매
        base.Init(reward);
    }

    protected override void OnStart()
    {
        base.OnStart();

        btnAd.Show(ProductCfg.Instance.TempProductInfos.Find(info => info.name.Equals("Free_Ad_Reward")), OnCompleteBuy);
        EventDelegate.Set(btnClaimFree.onClick, OnClick_ClaimFree);

        if (product.ExistAnyAvailablePromoEvent())
        {
            btnClaimFree.transform.parent.parent.SetActive(true);
        }
        else if (btnAd.isEnable)
        {
            btnClaimFree.transform.parent.parent.SetActive(false);

            btnAd.transform.localPosition = Vector3.zero;
        }
        else
        {
            btnAd.transform.parent.parent.SetActive(false);
        }
    }

    protected virtual ChestProduct PickReward()
    {
        return (product as ChestProduct);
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
        PickReward().ClaimFreeChestReward(() =>
        {
            widButtons.SetActive(false);

            sprReward.spriteName = string.Empty;
            lblAmount.text = string.Empty;

            animChest.ResetAnimation(() =>
            {
                animChest.SetOnComplete(animChest.SetAnimation("Chest_Open", true), () =>
                {
                    isReady = true;

                    ResetCoinButst(0, product.amount);
                    PlayCoinButst();
                });

                animChest.Play();

                SoundManager.Instance.PlayUI(Units.SndEnum.ui_chest_open);
            });
        });
    }

    private void OnCompleteBuy(bool success)
    {
        widButtons.SetActive(false);

        sprReward.spriteName = string.Empty;
        lblAmount.text = string.Empty;

        if (success == false)
        {
            OnClick_Close();
        }
        else
        {
            var reward = PickReward();

            animChest.ResetAnimation(() =>
            {
                animChest.SetOnComplete(animChest.SetAnimation("Chest_Open", true), () =>
                {
                    isReady = true;

                    ResetCoinButst(0, product.amount);
                    PlayCoinButst();
                });

                animChest.Play();

                SoundManager.Instance.PlayUI(Units.SndEnum.ui_chest_open);
            });
        }
    }
}
