using Example;
using Firebase.Analytics;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Characters: the store's start-up gifts, the in-game carousel and buying the
	/// focused character with rubies, a token or a video, then playing with it.
	/// </summary>
	public class CharacterTests : GameTest
	{
		static InternalMenuView MenuView => InternalViewManager.Instance.menuView;

		/// <summary>
		/// The Duckling scene with the carousel moved to the given character.
		/// </summary>
		static void Focus(int index)
		{
			GameFlowTests.LoadGame();
			GameFlowTests.Swipe(index);
			Assert.Equal("duckling_char" + index, PurchaseView.currentFocusedItemInfo.storeId);
		}

		static int Balance(VirtualCurrencyType type)
		{
			return CurrencyManager.GetCurrencyBalance(type);
		}

		// The store starts with every mode's default character owned and selected, and a
		// mode's free character owned (once, however often the store starts).
		[Fact]
		public void StoreStartGivesAndSelectsEachModesDefaultCharacter()
		{
			PlayerPrefs.SetInt(PurchaseManager.KEY_SELECTED_ITEM_INDEX(GameMode.QUBELY), 3);
			for (int launch = 0; launch < 2; launch++)
			{
				Engine.Reset();
				Host.Boot();
				Object.FindObjectOfType<InventoryManager>().inventory[(int)GameMode.DOTZY].freeCharacterInfo = Characters.Items(GameMode.DOTZY)[5];
				Host.Load(Scenes.Menu);
				Engine.Run(0.5f);
				Assert.True(IAPStore.IsPurchased("dotzy_char5"));
			}

			foreach (GameMode mode in new[] { GameMode.DOTZY, GameMode.QUBELY, GameMode.SWING_DWING })
			{
				Assert.True(IAPStore.IsPurchased(GameModeManager.GetGameModeName(mode) + "_char0"));
				Assert.False(IAPStore.IsPurchased(GameModeManager.GetGameModeName(mode) + "_char1"));
			}
			Assert.Equal(0, PlayerPrefs.GetInt(PurchaseManager.KEY_SELECTED_ITEM_INDEX(GameMode.QUBELY)));
		}

		// The carousel opens on the saved character; swiped to, an owned one becomes the
		// selection and shows Play, an unowned one is only focused, keeps its lock and shows the buy buttons.
		[Fact]
		public void CarouselSelectsOwnedCharactersOnly()
		{
			Host.Load(Scenes.Menu);
			Engine.Run(0.5f);
			IAPStore.Give("duckling_char2", 1);
			Focus(2);
			Assert.Equal(2, PurchaseManager.GetSelectedItemIndex());

			GameFlowTests.LoadGame();
			Assert.Equal("duckling_char2", PurchaseView.currentFocusedItemInfo.storeId);
			Assert.Equal(0f, MenuView.playButtonRect.localPosition.x, 1);
			GameFlowTests.Swipe(1);

			Assert.Equal("duckling_char3", PurchaseView.currentFocusedItemInfo.storeId);
			Assert.True(PurchaseView.currentFocusedItemInfo.locker.activeSelf);
			Assert.False(Object.FindObjectOfType<ScrollRectSnap>().itemObjectsInfo[2].locker.activeSelf);
			Assert.Equal(0f, MenuView.buyWithRubyRect.localPosition.x, 1);
			Assert.Equal(-1400f, MenuView.playButtonRect.localPosition.x, 1);
			Assert.Equal(2, PurchaseManager.GetSelectedItemIndex());
		}

		// 100 rubies buy the focused character, which is then selected and used in play.
		[Fact]
		public void RubiesBuyTheFocusedCharacterForPlay()
		{
			Focus(1);
			CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.Ruby, 130);

			GameFlowTests.Click("BuyWithRuby");

			Assert.Equal(30, Balance(VirtualCurrencyType.Ruby));
			Assert.Equal("30", MenuView.menuRubyInfoRect.GetComponent<MenuCurrencyInfo>().count.text);
			Assert.True(IAPStore.IsPurchased("duckling_char1"));
			Assert.False(PurchaseView.currentFocusedItemInfo.locker.activeSelf);
			Assert.Equal(0f, MenuView.playButtonRect.localPosition.x, 1);
			Assert.Contains("Redeemed Character", FirebaseAnalytics.LoggedEvents);

			Characters.Items(GameMode.DUCKLING)[1].item.name = "Duck1";
			GameObject duck = PurchaseManager.GetSelectedItem();
			Assert.Equal("Duck1(Clone)", duck.name);
			Assert.False(duck.activeSelf);
			Assert.Equal("duckling_char1", PurchaseManager.GetSelectedItemStoreId());
		}

		// Too few rubies: no purchase; the ruby counter shakes.
		[Fact]
		public void TooFewRubiesShakeTheCounter()
		{
			Focus(1);
			CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.Ruby, 99);
			RectTransform counter = MenuView.menuRubyInfoRect;

			Assert.True(Host.Click("BuyWithRuby"));
			Engine.Run(0.05f);

			Assert.True(counter.localScale.x > 1.1f);
			Assert.Equal(99, Balance(VirtualCurrencyType.Ruby));
			Assert.Equal("99", MenuView.menuRubyInfoRect.GetComponent<MenuCurrencyInfo>().count.text);
			Assert.False(IAPStore.IsPurchased("duckling_char1"));
			Engine.Run(1f);
			Assert.Equal(1f, counter.localScale.x, 3);
		}

		// A character-unlock token buys the focused character.
		[Fact]
		public void ATokenUnlocksTheFocusedCharacter()
		{
			Focus(4);
			CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.CharacterUnlockToken, 1);

			GameFlowTests.Click("BuyWithCharUnlockToken");

			Assert.Equal(0, Balance(VirtualCurrencyType.CharacterUnlockToken));
			Assert.True(IAPStore.IsPurchased("duckling_char4"));
			Assert.Equal(4, PurchaseManager.GetSelectedItemIndex());
		}

		// A watched video unlocks the focused character.
		[Fact]
		public void AVideoUnlocksTheFocusedCharacter()
		{
			Focus(5);

			GameFlowTests.Click("BuyWithVideo");

			Assert.True(IAPStore.IsPurchased("duckling_char5"));
			Assert.Equal(5, PurchaseManager.GetSelectedItemIndex());
			Assert.Contains("Character Purchased With Video", FirebaseAnalytics.LoggedEvents);
			Assert.Equal(0, Balance(VirtualCurrencyType.Ruby));
		}
	}
}
