/*
 * Opens the preloaded spell shop popup with one buy button per booster kind from the ruby setup.
 * When the shop prefab is absent, it falls back to a purchase popup for the given default spell.
 */
using UnityEngine;
using System;

public class SpellShopPopup : IngamePopup
{

	public BuySpellButton button;
	public GameObject buttonPanel;

	public static bool PopupExists()
	{
		return PrefabLibrary.PopupExists(typeof(SpellShopPopup));
	}

	public static void ShowPopup(SpellKind defaultSpellKind,Action onClose=null)
	{

		if(PopupExists())
		{
			SpellShopPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(SpellShopPopup)) as SpellShopPopup;
			popup.onClose = onClose;
			popup.Init();
			popup.StartAnimation();
		}
		else
		{
			Debug.LogWarning("No spellshop popup found!");
            BuySpellPopup.ShowPopup(defaultSpellKind, true);
         }
	}
	void Init()
	{
		// The template button stays hidden; the copies are stacked downward 320 units apart, so
		// the third one sits at y = -640.
		button.gameObject.SetActive(false);
		int i=0;
		foreach(var kind in The.rubySetup.GetBoosters())
		{
			var buy = NGUITools.AddChild(buttonPanel, button.gameObject).GetComponent<BuySpellButton>();
			buy.gameObject.SetActive(true);
			buy.InitButton(kind, Close);
			buy.transform.localPosition = new Vector3(0, i * -320);
			i++;
		}
	}
}
