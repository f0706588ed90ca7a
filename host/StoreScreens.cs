/*
 * Builds the store screen, the button that opens it, the item-unlocked showcase, the coins-unlock
 * tutorial and the main menu's popsicle picker as a tree of objects at slash paths, using
 * placeholder colours, sprites and materials. SceneObjects.Add makes each object, and the code
 * always adds a parent path before its children. SceneObjects.Set fills each component's fields,
 * with the field's name passed as a string. Each button click calls a method on the component that
 * owns it. Build drives everything: it uses Tab for the two item tabs and UnlockButton for the two
 * unlock buttons, then calls PopsiclesMenu last.
 */
using System.Collections.Generic;
using System.Linq;
using Main.UIModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The store, its button and the unlocked-item showcase: blank art, real values.</summary>
    internal static class StoreScreens
    {
        /// <summary>
        /// Wires the whole store. The store button opens it, and the close and tab buttons call the
        /// store's own methods. The showcase and the tutorial hang under Canvas/Store. At the end
        /// the store's content and the showcase content are switched off, so the store starts
        /// hidden.
        /// </summary>
        public static void Build()
        {
            StoreButton storeButton = SceneObjects.Add("Canvas/StoreButton", typeof(Image), typeof(Button), typeof(StoreButton)).GetComponent<StoreButton>();
            // Fixed placement on the RectTransform that the Image brings along: a 120 by 120
            // square at world position 980, 1800.
            storeButton.GetComponent<RectTransform>().position = new Vector3(980f, 1800f, 0f);
            storeButton.GetComponent<RectTransform>().sizeDelta = new Vector2(120f, 120f);
            // The notification object and its count text are children of the store button, so they
            // show and hide with it.
            SceneObjects.Set(storeButton, "notificationObject", SceneObjects.Add("Canvas/StoreButton/Notification"));
            SceneObjects.Set(storeButton, "notificationsBadgeTextMesh", SceneObjects.Add("Canvas/StoreButton/Notification/Count", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());

            // The Store component sits on Canvas/Store, which stays active. Only its Content child
            // is switched off at the end, so the component itself remains live while the screen is
            // hidden.
            Store store = SceneObjects.Add("Canvas/Store", typeof(Store)).GetComponent<Store>();
            storeButton.GetComponent<Button>().onClick.AddListener(store.ShowStore);
            GameObject content = SceneObjects.Add("Canvas/Store/Content", typeof(Image));
            SceneObjects.Set(store, "content", content);
            SceneObjects.Set(store, "backgroundImage", content.GetComponent<Image>());
            // One colour per cell: four entries here and three in the next line. These match the
            // cell counts of 4 and 3 passed to Tab below.
            SceneObjects.Set(store, "storePopsiclesBackground", Enumerable.Repeat(new Color(1f, 0.8f, 0.9f), 4).ToList());
            SceneObjects.Set(store, "storeHandsBackground", Enumerable.Repeat(new Color(0.8f, 0.9f, 1f), 3).ToList());
            SceneObjects.Set(store, "showcaseStarburstImage", SceneObjects.Add("Canvas/Store/Content/Starburst", typeof(Image)).GetComponent<Image>());
            // The showcase starburst has one colour for each tab: pink for popsicles and blue for
            // hands.
            SceneObjects.Set(store, "popsicleShowcaseStarburstColor", new Color(1f, 0.5f, 0.7f));
            SceneObjects.Set(store, "handShowcaseStarburstColor", new Color(0.5f, 0.7f, 1f));
            SceneObjects.Add("Canvas/Store/Content/Close", typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(store.HideStore);
            SceneObjects.Add("Canvas/Store/Content/PopsiclesTab", typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(store.ShowPopsiclesMenu);
            SceneObjects.Add("Canvas/Store/Content/HandsTab", typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(store.ShowHandsMenu);
            SceneObjects.Set(store, "popsiclesTabOverlay", SceneObjects.Add("Canvas/Store/Content/PopsiclesTab/Overlay"));
            SceneObjects.Set(store, "handsTabOverlay", SceneObjects.Add("Canvas/Store/Content/HandsTab/Overlay"));
            // Each tab gets its own cell count. Popsicles get 4 cells, the same number as the main
            // menu's popsicle loop.
            SceneObjects.Set(store, "storePopsicles", Tab<StorePopsicles>("Canvas/Store/Content/Popsicles", ElementType.Popsicle, 4));
            SceneObjects.Set(store, "storeHands", Tab<StoreHands>("Canvas/Store/Content/Hands", ElementType.Hand, 3));
            // UnlockButton takes the names of the two text fields that differ between button
            // types. The coins button writes a cost, and the RV button writes a timer.
            SceneObjects.Set(store, "unlockCoinsButton", UnlockButton<CoinsLockableButton>("Canvas/Store/Content/UnlockCoins", "costTextMesh", "costTextMeshOutline"));
            // Find fetches the coins button just made. The coin image goes under the Content child
            // that UnlockButton created, and the next line gives that same object's RectTransform
            // to coinRectTransform.
            SceneObjects.Set(SceneObjects.Find("Canvas/Store/Content/UnlockCoins").GetComponent<CoinsLockableButton>(), "coinOutlineImage", SceneObjects.Add("Canvas/Store/Content/UnlockCoins/Content/Coin", typeof(Image)).GetComponent<Image>());
            SceneObjects.Set(SceneObjects.Find("Canvas/Store/Content/UnlockCoins").GetComponent<CoinsLockableButton>(), "coinRectTransform", SceneObjects.Find("Canvas/Store/Content/UnlockCoins/Content/Coin").GetComponent<RectTransform>());
            SceneObjects.Set(store, "unlockRVButton", UnlockButton<ShopRVLockableButton>("Canvas/Store/Content/UnlockRV", "timerTextMesh", "timerTextMeshOutline"));
            // rvIcon receives the GameObject itself, not its Image component.
            SceneObjects.Set(SceneObjects.Find("Canvas/Store/Content/UnlockRV").GetComponent<ShopRVLockableButton>(), "rvIcon", SceneObjects.Add("Canvas/Store/Content/UnlockRV/Content/RVIcon", typeof(Image)));
            // The blocker is an Image so it can take raycasts. It is switched off straight away,
            // so the store's buttons stay clickable until something turns it on.
            SceneObjects.Set(store, "raycastBlockerOverlay", SceneObjects.Add("Canvas/Store/Content/Blocker", typeof(Image)));
            SceneObjects.Find("Canvas/Store/Content/Blocker").SetActive(false);

            // The showcase is a sibling of Content, not a child, so switching Content off does not
            // hide it. Its own Content is switched off separately further down.
            ItemUnlockedShowcase showcase = SceneObjects.Add("Canvas/Store/Showcase", typeof(ItemUnlockedShowcase)).GetComponent<ItemUnlockedShowcase>();
            SceneObjects.Set(store, "itemUnlockedShowcase", showcase);
            SceneObjects.Set(showcase, "content", SceneObjects.Add("Canvas/Store/Showcase/Content"));
            SceneObjects.Set(showcase, "itemUnlockedTextMeshOutline", SceneObjects.Add("Canvas/Store/Showcase/Content/Outline", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(showcase, "itemUnlockedTextMesh", SceneObjects.Add("Canvas/Store/Showcase/Content/Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(showcase, "buttonsContent", SceneObjects.Add("Canvas/Store/Showcase/Content/Buttons"));
            SceneObjects.Add("Canvas/Store/Showcase/Content/Buttons/UseIt", typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(showcase.UseIt);
            // TryIt gets no Button and no listener here. The showcase only receives its transform.
            SceneObjects.Set(showcase, "tryItButton", SceneObjects.Add("Canvas/Store/Showcase/Content/Buttons/TryIt", typeof(Image)).transform);
            SceneObjects.Add("Canvas/Store/Showcase/Content/Buttons/MaybeLater", typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(showcase.MaybeLater);
            SceneObjects.Set(showcase, "skipTextMesh", SceneObjects.Add("Canvas/Store/Showcase/Content/Buttons/MaybeLater/Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Find("Canvas/Store/Showcase/Content").SetActive(false);
            // The tutorial lives under the store's Content, so it is hidden together with that
            // content.
            TutorialCoinsUnlock tutorial = SceneObjects.Add("Canvas/Store/Content/Tutorial", typeof(TutorialCoinsUnlock)).GetComponent<TutorialCoinsUnlock>();
            SceneObjects.Set(tutorial, "darkOverlays", new List<GameObject> { SceneObjects.Add("Canvas/Store/Content/Tutorial/Overlay", typeof(Image)) });
            SceneObjects.Set(tutorial, "handObjects", new List<GameObject> { SceneObjects.Add("Canvas/Store/Content/Tutorial/Hand", typeof(Image)) });
            // Content is switched off only after everything under it has been added and wired.
            content.SetActive(false);
            PopsiclesMenu();
        }

        /// <summary>The main menu's popsicle picker: a cell for each popsicle, the unlock button, its cost and the unlocked count.</summary>
        private static void PopsiclesMenu()
        {
            // The picker lives on its own path under Canvas, outside the store, so hiding the
            // store does not touch it.
            PopsiclesMenu menu = SceneObjects.Add("Canvas/PopsiclesMenu", typeof(PopsiclesMenu)).GetComponent<PopsiclesMenu>();
            SceneObjects.Set(menu, "content", SceneObjects.Add("Canvas/PopsiclesMenu/Content"));
            GameObject unlock = SceneObjects.Add("Canvas/PopsiclesMenu/Content/Unlock", typeof(Image), typeof(Button));
            unlock.GetComponent<Button>().onClick.AddListener(menu.UnlockPopsicle);
            SceneObjects.Set(menu, "unlockbuttonObject", unlock);
            SceneObjects.Set(menu, "unlockButtonImage", unlock.GetComponent<Image>());
            SceneObjects.Set(menu, "unlockCostTextMesh", SceneObjects.Add("Canvas/PopsiclesMenu/Content/Unlock/Cost", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(menu, "unlockedCountTextMesh", SceneObjects.Add("Canvas/PopsiclesMenu/Content/Count", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            // These are the two colours for unlockButtonImage: green for the enabled state and
            // grey for the disabled one.
            SceneObjects.Set(menu, "unlockButtonEnabledColor", new Color(0.3f, 0.8f, 0.3f));
            SceneObjects.Set(menu, "unlockButtonDisabledColor", new Color(0.5f, 0.5f, 0.5f));
            SceneObjects.Set(menu, "showcasePopsicleRotator", SceneObjects.Add("Canvas/PopsiclesMenu/Content/Showcase").transform);
            // Makes four cells, Popsicle 0 to Popsicle 3. iD is the loop index, so the cell at
            // "Popsicle 2" gets iD 2 and placeholder materials named "Popsicle 2" and "Stick 2".
            for (int i = 0; i < 4; i++)
            {
                string cell = "Canvas/PopsiclesMenu/Content/Popsicle " + i;
                UnlockablePopsicle popsicle = SceneObjects.Add(cell, typeof(Image), typeof(Button), typeof(UnlockablePopsicle)).GetComponent<UnlockablePopsicle>();
                // Each cell's click calls its own Select. The listener is added per cell inside
                // the loop.
                popsicle.GetComponent<Button>().onClick.AddListener(popsicle.Select);
                SceneObjects.Set(popsicle, "iD", i);
                SceneObjects.Set(popsicle, "button", popsicle.GetComponent<Button>());
                SceneObjects.Set(popsicle, "popsicleMaterial", new Material { name = "Popsicle " + i });
                SceneObjects.Set(popsicle, "stickMaterial", new Material { name = "Stick " + i });
                SceneObjects.Set(popsicle, "selectionObject", SceneObjects.Add(cell + "/Selected"));
            }
        }

        /// <summary>A tab: its cells (item i in cell i) and its turning main showcase.</summary>
        private static T Tab<T>(string path, ElementType type, int cells) where T : Component
        {
            // T is the tab component, StorePopsicles or StoreHands. Every field named below is set
            // on it by name.
            T tab = SceneObjects.Add(path, typeof(T)).GetComponent<T>();
            SceneObjects.Set(tab, "content", SceneObjects.Add(path + "/Content"));
            // The scroller sits on Cells, which is the parent of every cell the loop adds.
            SceneObjects.Set(tab, "scroller", SceneObjects.Add(path + "/Content/Cells", typeof(StoreShowcaseElementsGroupScroller)).GetComponent<StoreShowcaseElementsGroupScroller>());
            SceneObjects.Set(tab, "mainShowcaseRotator", SceneObjects.Add(path + "/Content/Showcase").transform);
            // Content was added with no UI component, so a RectTransform is added to it here for
            // showcaseContentTransform.
            SceneObjects.Set(tab, "showcaseContentTransform", SceneObjects.Find(path + "/Content").AddComponent<RectTransform>());
            List<StoreShowcaseElement> elements = new List<StoreShowcaseElement>();
            for (int i = 0; i < cells; i++)
            {
                // For the hands tab, the path is "Canvas/Store/Content/Hands" with 3 cells, so
                // this makes ".../Hands/Content/Cells/Cell 0" to "Cell 2".
                string cell = $"{path}/Content/Cells/Cell {i}";
                StoreShowcaseElement element = SceneObjects.Add(cell, typeof(Image), typeof(Button), typeof(StoreShowcaseElement)).GetComponent<StoreShowcaseElement>();
                element.GetComponent<Button>().onClick.AddListener(element.SelectElement);
                // Every cell in a tab gets the same element type: Popsicle for the popsicles tab
                // and Hand for the hands tab.
                SceneObjects.Set(element, "type", type);
                SceneObjects.Set(element, "backgroundImage", element.GetComponent<Image>());
                SceneObjects.Set(element, "showcasedElementImage", SceneObjects.Add(cell + "/Item", typeof(Image)).GetComponent<Image>());
                SceneObjects.Set(element, "rvOverlayAdReadyObject", SceneObjects.Add(cell + "/RVReady"));
                SceneObjects.Set(element, "rvOverlayAdNotReadyObject", SceneObjects.Add(cell + "/RVNotReady"));
                // Each of the four background states gets its own blank Sprite, named after its
                // field.
                foreach (string sprite in new[] { "backgroundSelectedSprite", "backgroundUnlockedSprite", "backgroundLockedSprite", "backgroundLockedBehindRVSprite" })
                {
                    SceneObjects.Set(element, sprite, new Sprite { name = sprite });
                }
                // Every cell gets fresh enabled and disabled materials of its own, not shared
                // ones.
                SceneObjects.Set(element, "showcaseEnabledMaterial", new Material { name = "enabled" });
                SceneObjects.Set(element, "showcaseDisabledMaterial", new Material { name = "disabled" });
                elements.Add(element);
            }
            // The list is in loop order, so element i is always "Cell i".
            SceneObjects.Set(tab, "showcaseElements", elements);
            return tab;
        }

        /// <summary>An unlock button: its content, its locked message and the texts it writes.</summary>
        private static T UnlockButton<T>(string path, string text, string outline) where T : LockableButton
        {
            // T is the concrete button type. The Image, Button and ImageShineAnimator are added on
            // the same object first, so the GetComponent calls below find them.
            T button = SceneObjects.Add(path, typeof(Image), typeof(Button), typeof(ImageShineAnimator), typeof(T)).GetComponent<T>();
            button.GetComponent<Button>().onClick.AddListener(button.Select);
            // The shine animator is given the button's own Image to animate.
            SceneObjects.Set(button.GetComponent<ImageShineAnimator>(), "image", button.GetComponent<Image>());
            SceneObjects.Set(button, "shineAnimator", button.GetComponent<ImageShineAnimator>());
            SceneObjects.Set(button, "content", SceneObjects.Add(path + "/Content"));
            SceneObjects.Set(button, "buttonImage", button.GetComponent<Image>());
            SceneObjects.Set(button, "errorTextMesh", SceneObjects.Add(path + "/Error", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            // Every unlock button gets the same fixed locked message.
            SceneObjects.Set(button, "lockedErrorMessage", "Not now");
            // The field name comes from the caller, so one method serves both buttons. The coins
            // button uses costTextMesh and costTextMeshOutline; the RV button uses timerTextMesh
            // and timerTextMeshOutline.
            SceneObjects.Set(button, text, SceneObjects.Add(path + "/Content/Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(button, outline, SceneObjects.Add(path + "/Content/Outline", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            SceneObjects.Set(button, "notificationIconObject", SceneObjects.Add(path + "/Content/Notification"));
            // The outline is white when the button is enabled and grey when it is disabled.
            SceneObjects.Set(button, "outlineColor", Color.white);
            SceneObjects.Set(button, "outlineColorDisabled", new Color(0.5f, 0.5f, 0.5f));
            return button;
        }
    }
}
