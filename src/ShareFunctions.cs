/*
 * Builds share objects for level-ups, bonuses and purchases, each holding an action type, an image
 * URL and text parameters. Every image URL is the content domain, then "public/images/", then a
 * folder picked from the partner's image size and the current language, then a path for that kind
 * of share. GetDomain reads the content URL from project config and falls back to a built-in
 * default, logging an error when it does.
 */
using System.Collections.Generic;

public static class ShareFunctions
{
	public static string GetImageFolder ()
	{
		ShareImageSize imageSize = The.partnerSetup.currentPartnerConfig.shareImageSize;
		Language language = The.languageSetup.CurrentLanguage;
		// Every image size except Original uses this single folder, whatever the language.
		string languageFolder = "wallImages50x50/";
		if (imageSize == ShareImageSize.Original) {
			// At Original size, only English and Russian have their own folders, and every other
			// language falls back to English. For example, Russian gives "wallImages/Russian/",
			// using the enum name.
			switch (language) {
			case Language.English:
			case Language.Russian:
				languageFolder = "wallImages/" + language.ToString () + "/";
				break;
			default:
				languageFolder = "wallImages/" + Language.English.ToString () + "/";
				break;
			}
		}

		return GetDomain () + "public/images/" + languageFolder;
	}

	public static ShareObject GetShareObjectLevelUp (int level)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string> ();
		parameters.Add ("level", level.ToString ());
		// The image comes from the highest unlocked campaign, not from the level itself; the level
		// is passed only as a parameter.
		string photoUrl = GetImageFolder () + "LevelUp/LevelUp" + ProgressLogic.GetMaxUnlockedCampaign () + ".png";
		return new ShareObject (ShareActionTypes.LevelUp, photoUrl, parameters) {
			currentHeroLevel = level
		};
    }
    public static ShareObject GetShareObjectBonus (BonusResponse bonus) {
        Dictionary<string, string> parameters = new Dictionary<string, string> ();
        string photoUrl = GetImageFolder () + "Bonus/" + bonus.rewardType + ".png";
        // The day is shifted by one for display, so a bonus with day 0 is shared as "1".
        parameters.Add("day", (bonus.day + 1).ToString());
        parameters.Add("bonusAmount", RewardHelper.GetRewardName(bonus, false));

        // Item rewards replace the reward-type image with an image for the artifact kind.
        if (bonus.rewardType == RewardType.ITEM)
        {
            photoUrl = GetImageFolder() + "Artifact/" + bonus.GetArtifactKind() + ".png";
        }

        // Each of the five handled bonus types maps to its own share action, and all of them share
        // the same URL and parameters.
        switch (bonus.bonusType) {
            case BonusType.PER_DAY_CHAINED:
                var shareObject = new ShareObject(ShareActionTypes.BonusDaily, photoUrl, parameters);
                UnityEngine.Debug.Log(shareObject);
                return shareObject;
            case BonusType.REFERRAL:
                return new ShareObject (ShareActionTypes.BonusReferral, photoUrl, parameters);
            case BonusType.PER_DAY:                
                return new ShareObject (ShareActionTypes.BonusPerDay, photoUrl, parameters);
            case BonusType.ONE_TIME:
                return new ShareObject (ShareActionTypes.BonusOneTime, photoUrl, parameters);
            case BonusType.VIP:
                return new ShareObject (ShareActionTypes.BonusVip, photoUrl, parameters);
        }

        // Any bonus type not listed above yields null, so callers must handle that.
        return null;      
    }
    public static ShareObject GetShareObjectBuyItem (PurchaseKind itemType)
    {
        Dictionary<string, string> parameters = new Dictionary<string, string>();       
        ItemPrice price = The.partnerSetup.currentPartnerConfig.prices[itemType];
        // Every kind except premium account and no-ads is shared as a ruby purchase, using the
        // rubies image.
        string itemName = PurchaseKind.purchase_rubies.ToString();
        ShareActionTypes actionType = ShareActionTypes.BuyItem;

        if (itemType == PurchaseKind.premium_account)
        {
            itemName = PurchaseKind.premium_account.ToString();
            actionType = ShareActionTypes.BuyVip;
        }
        else if (itemType == PurchaseKind.no_ads)
        {
            itemName = PurchaseKind.no_ads.ToString();
            actionType = ShareActionTypes.BuyNoAds;
        }
        else
        {
            // The shared ruby count is base plus bonus; for example, 100 base and 20 bonus give
            // "120".
            parameters.Add("rubies", (price.baseRubies + price.bonusRubies).ToString());
        }

        string photoUrl = GetImageFolder() + "Items/" + itemName + ".png";
        return new ShareObject (actionType, photoUrl, parameters) {
            itemType = itemType
        };
    }

    public static string GetDomain ()
	{
		// A missing or empty content URL falls back to the built-in default domain.
		if (string.IsNullOrEmpty (GlobalSetup.projectConfig.contentUrl)) {
			UnityEngine.Debug.LogError ("Please add contentUrl to BuildSetup - showing default");
			return "http://content.gamestudio.example/default/";		
		}
		return GlobalSetup.projectConfig.contentUrl;
	}
}
