/*
 * Builds a masked, horizontally scrolling strip from clones of the given items and snaps it to the
 * item nearest the centre. Create builds the hierarchy ItemHolder (ScrollRect, Mask, this
 * component) → ScrollPanel (scroll content) → clones. It fills index-aligned arrays for the clones
 * and returns the component. Start then spaces the items paddingX apart and raises OnInitialized.
 * Each Update picks the item nearest the panel offset, scales it up, raises the select and
 * deselect events, and eases the panel onto that item while no drag is in progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSnap : MonoBehaviour
{
    public delegate void Initialize();

    public event Initialize OnInitialized;

    public delegate void ItemSelect(GameObject item, ItemInfo itemInfo);

    public event ItemSelect OnItemSelect;

    public delegate void ItemDeselect(GameObject item, ItemInfo itemInfo);

    public event ItemDeselect OnItemDeselect;

    /// <summary>
    /// Clones are made in input order, so index i refers to the same item in itemObjects,
    /// itemObjectsInfo and itemObjectRectTransforms. Create does not assign paddingX, and the
    /// caller can still set it and subscribe to OnInitialized before Start runs.
    /// </summary>
    public static ScrollRectSnap Create(ItemInfo[] itemInfos, Transform canvas)
    {
        int count = itemInfos.Length;

        GameObject[] itemObjects = new GameObject[count];
        ItemInfo[] cloneItemInfos = new ItemInfo[count];
        RectTransform[] itemObjectRectTransforms = new RectTransform[count];

        GameObject itemHolder;
        {
            itemHolder = new GameObject
            {
                name = "ItemHolder"
            };

            Transform itemHolderTransform = itemHolder.transform;

            itemHolderTransform.SetParent(canvas);
            itemHolderTransform.localPosition = new Vector3(0f, -50f, 0f);
            itemHolderTransform.localRotation = PV.QUATERNION_IDENTITY;
            itemHolderTransform.localScale = PV.V_1_1_1;
        }

        GameObject scrollPanel;
        {
            scrollPanel = new GameObject
            {
                name = "ScrollPanel"
            };

            Transform scrollTransform = scrollPanel.transform;

            scrollTransform.SetParent(itemHolder.transform);
            scrollTransform.localPosition = PV.V_0_0_0;
            scrollTransform.localRotation = PV.QUATERNION_IDENTITY;
            scrollTransform.localScale = PV.V_1_1_1;
        }

        for (int i = 0; i < count; i++)
        {
            GameObject clone = Instantiate(itemInfos[i].gameObject);
            // Renaming drops the "(Clone)" suffix that Instantiate adds, so handlers can match
            // items by their source name.
            clone.name = itemInfos[i].gameObject.name;

            Transform cloneTransform = clone.transform;
            cloneTransform.SetParent(scrollPanel.transform);
            cloneTransform.localPosition = PV.V_0_0_0;
            cloneTransform.localRotation = PV.QUATERNION_IDENTITY;
            cloneTransform.localScale = PV.V_1_1_1;

            itemObjects[i] = clone;
            cloneItemInfos[i] = clone.GetComponent<ItemInfo>();
            itemObjectRectTransforms[i] = clone.GetComponent<RectTransform>();
        }


        RectTransform itemHolderRect = itemHolder.AddComponent<RectTransform>();
        itemHolderRect.anchorMax = PV.V_P5_P5;
        itemHolderRect.anchorMin = PV.V_P5_P5;
        // This gives a 1080×350 viewport centred on its parent, and the Mask hides clones that
        // fall outside it.
        itemHolderRect.sizeDelta = new Vector2(1080, 350);

        RectTransform scrollPanelRect = scrollPanel.AddComponent<RectTransform>();
        scrollPanelRect.anchorMax = PV.V_P5_P5;
        scrollPanelRect.anchorMin = PV.V_P5_P5;
        scrollPanelRect.sizeDelta = new Vector2(100, 100);

        ScrollRect scrollRect = itemHolder.AddComponent<ScrollRect>();
        scrollRect.content = scrollPanelRect;
        // Unrestricted movement means ScrollRect never clamps the content, so only the snapping in
        // Update pulls the panel back onto an item.
        scrollRect.movementType = ScrollRect.MovementType.Unrestricted;
        scrollRect.vertical = false;

        Mask itemHolderMask = itemHolder.AddComponent<Mask>();
        itemHolderMask.showMaskGraphic = false;

        ScrollRectSnap scrollRectSnap = itemHolder.AddComponent<ScrollRectSnap>();
        scrollRectSnap.scrollPanel = scrollPanelRect;
        scrollRectSnap.itemObjects = itemObjects;
        scrollRectSnap.itemObjectsInfo = cloneItemInfos;
        scrollRectSnap.itemObjectRectTransforms = itemObjectRectTransforms;
        scrollRectSnap.totalItems = count;
        return scrollRectSnap;
    }

    public RectTransform scrollPanel;
    public RectTransform[] itemObjectRectTransforms;
    public GameObject[] itemObjects;
    public ItemInfo[] itemObjectsInfo;

    public int totalItems;
    private float[] itemRectPositions;

    public float paddingX;

    private bool isDragging;

    /// <summary>
    /// After Start this equals paddingX and converts an item index into a panel offset.
    /// </summary>
    private float itemDistance;
    private int currentSelectedItem = 0;
    /// <summary>
    /// This remembers the item last reported to OnItemSelect, so the event fires once per change
    /// rather than every frame.
    /// </summary>
    public GameObject lastSelectedItem;

    /// <summary>
    /// SetPadding runs first, so the cached absolute x values reflect the spaced layout. With
    /// paddingX 300 and three items, they are 0, 300 and 600.
    /// </summary>
    private void Start()
    {
        SetPadding();

        itemRectPositions = new float[totalItems];
        itemDistance = paddingX;

        for (int i = 0; i < totalItems; i++)
        {
            itemRectPositions[i] = Mathf.Abs(itemObjectRectTransforms[i].anchoredPosition.x);
        }
    }


    /// <summary>
    /// The loop starts at 1, so item 0 keeps its x (0 after Create) and item i gets i × paddingX,
    /// with y preserved. OnInitialized fires only after the layout is done.
    /// </summary>
    void SetPadding()
    {
        float x = paddingX;
        Vector2 position = PV.V_0_0;

        for (int i = 1; i < totalItems; i++)
        {
            position.x = x;
            position.y = itemObjectRectTransforms[i].anchoredPosition.y;
            itemObjectRectTransforms[i].anchoredPosition = position;
            x += paddingX;
        }

        if (OnInitialized != null)
        {
            OnInitialized();
        }
    }



    private float _newX;
    private Vector2 _newPosition;

    void Update()
    {
        // While a notification is open, scrolling, scaling and events all freeze.
        if (Notification.isNotificationOpened)
        {
            return;
        }
        CheckFocus();

        // The panel moves left to reveal later items, so its x is negated to get a distance along
        // the strip.
        float currentPanelPos = scrollPanel.anchoredPosition.x * -1;

        {
            // Adding 0.5 and flooring rounds to the nearest index. With paddingX 300 and panel x
            // −420, 420/300 + 0.5 = 1.9, which floors to item 1. The clamp keeps the index valid
            // when the strip is dragged past either end.
            float nearestItem = Mathf.Floor(((currentPanelPos / paddingX) + 0.5f));

            nearestItem = Mathf.Clamp(nearestItem, 0, totalItems - 1);

            for (int i = 0; i < totalItems; i++)
            {
                if ((int)nearestItem == i)
                {
                    currentSelectedItem = i;

                    // The selected item eases toward 2.5× scale and the others toward 1.25×, each
                    // closing 10 × deltaTime of the gap per frame.
                    itemObjectRectTransforms[i].localScale =
                        Vector3.Lerp(itemObjectRectTransforms[i].localScale, PV.V_2_2_2 * 1.25f,
                            10f * Time.deltaTime);

                    if (OnItemSelect != null)
                    {
                        // lastSelectedItem only updates when OnItemSelect has a subscriber.
                        if (lastSelectedItem != itemObjects[i])
                        {
                            lastSelectedItem = itemObjects[i];
                            OnItemSelect(itemObjects[i], itemObjectsInfo[i]);
                        }
                    }
                }
                else
                {
                    itemObjectRectTransforms[i].localScale =
                        Vector3.Lerp(itemObjectRectTransforms[i].localScale, PV.V_1_1_1 * 1.25f, 10f * Time.deltaTime);

                    if (OnItemDeselect != null)
                    {
                        // Unlike selection, this fires every frame for every item that is not
                        // nearest.
                        OnItemDeselect(itemObjects[i], itemObjectsInfo[i]);
                    }
                }
            }

            if (!isDragging)
            {
                // itemDistance is truncated by the int cast, so a spacing of 300.7 snaps item 2 to
                // −600.
                LerpToItem(currentSelectedItem * -(int)itemDistance);
            }
        }
    }

    void CheckFocus()
    {
        // Mouse button 0 down and up bracket a drag; snapping resumes on the frame the button is
        // released.
        if (Input.GetMouseButtonDown(0))
        {
            isDragging = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
        }
    }

    void LerpToItem(int position)
    {
        // Each frame moves x by 10 × deltaTime of the remaining gap, leaving y unchanged. From
        // −420 toward −300 with deltaTime 0.016, the panel moves to −400.8.
        _newX = Mathf.Lerp(scrollPanel.anchoredPosition.x, position, Time.deltaTime * 10f);
        _newPosition.x = _newX;
        _newPosition.y = scrollPanel.anchoredPosition.y;
        scrollPanel.anchoredPosition = _newPosition;
    }
}
