/*
 * Builds the item carousel for the current mode with ScrollRectSnap and reacts to its callbacks.
 * Once initialized, every item's button is disabled, lockers match ownership and the panel is
 * scrolled to the saved item. Focusing an item enables its button, selects it if owned, publishes
 * it in the static currentFocusedItemInfo and fires OnItemFocused. Leaving an item disables its
 * button and tweens its rotation back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PurchaseView : MonoBehaviour
{
    [HideInInspector]
    public Transform selectedItemTransform;
    public static ItemInfo currentFocusedItemInfo;

    ScrollRectSnap scrollRectSnap;

    public bool isToRotateWhileSelected;
    public Vector3 rotationVector;
    public float rotationSpeed;

    [Header("Item to Item Distance")]
    public float paddingX = 350f;

    [Header("Rotation")]
    public Vector3 defaultItemRotation = new Vector3(0f, 0f, 0f);

    void Start()
    {
        LoadPurchaseItems();
    }

    void Update()
    {
        if (selectedItemTransform != null)
        {
            // Rotation is per second: rotationVector (0,1,0) with speed 90 turns 90 degrees a
            // second about local Y. ItemDeselect doesn't clear this transform, so it keeps turning
            // until another ItemSelect replaces it.
            selectedItemTransform.Rotate(rotationVector * rotationSpeed * Time.deltaTime, Space.Self);
        }
    }

    void LoadPurchaseItems()
    {
        scrollRectSnap = ScrollRectSnap.Create(PurchaseManager.GetPurchaseItemInfos(), InternalViewManager.Instance.purchaseView.canvas.GetComponent<RectTransform>());
        scrollRectSnap.paddingX = paddingX;
        scrollRectSnap.OnInitialized += InitializedItemTableView;
        scrollRectSnap.OnItemSelect += ItemSelect;
        scrollRectSnap.OnItemDeselect += ItemDeselect;
    }

    void InitializedItemTableView()
    {
        for (int i = 0, length = scrollRectSnap.itemObjects.Length; i < length; i++)
        {
            GameObject itemObj = scrollRectSnap.itemObjects[i];
            ItemInfo info = scrollRectSnap.itemObjectsInfo[i];
            itemObj.GetComponent<Button>().enabled = false;

            info.item.transform.localRotation = Quaternion.Euler(defaultItemRotation);

            // Showing every locker first resets the state before owned items are unlocked.
            info.locker.SetActive(true);

            if (IAPStore.IsPurchased(info.storeId))
            {
                info.locker.SetActive(false);

            }
            if (info.index == PurchaseManager.GetSelectedItemIndex())
            {
                // Negating the item's position centers it: an item at x 700 moves the panel to x
                // -700.
                scrollRectSnap.scrollPanel.transform.localPosition = -itemObj.transform.localPosition;
            }
        }
    }

    void ItemSelect(GameObject item, ItemInfo itemInfo)
    {
        item.GetComponent<Button>().enabled = true;
        if (isToRotateWhileSelected)
        {
            selectedItemTransform = itemInfo.item.transform;
        }

        if (IAPStore.IsPurchased(itemInfo.storeId))
        {
            PurchaseManager.SelectItem(itemInfo);
        }
        currentFocusedItemInfo = itemInfo;

        GameEvents.OnItemFocused.Invoke();
    }

    void ItemDeselect(GameObject item, ItemInfo itemInfo)
    {
        // Only items whose button was enabled by ItemSelect are rotated back, over half a second.
        if (item.GetComponent<Button>().enabled)
        {
            item.GetComponent<Button>().enabled = false;
            itemInfo.item.transform.DOLocalRotate(defaultItemRotation, .5f, RotateMode.Fast);
        }
    }
}
