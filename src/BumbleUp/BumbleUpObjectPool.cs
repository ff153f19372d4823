using UnityEngine;
using System.Collections.Generic;

namespace BumbleUp
{
    /// <summary>
    /// This  class holds the code to pool the prefab gameobjects.
    /// </summary>
    public class BumbleUpObjectPool : MonoBehaviour
    {
        /// <summary>
        /// n numbers of prefab gameObjects to pool
        /// </summary>
        public int noOfPreloadObjects = 1;

        /// <summary>
        /// Is it to pool element automatically or need manual pool calls
        /// </summary>
        public bool autoPreload = true;

        /// <summary>The prefabs.</summary>
        public GameObject[] prefabs;

        /// <summary>The parent.</summary>
        public Transform parent;

        /// <summary>The list.</summary>
        [HideInInspector]
        public List<GameObject> list;

        /// <summary>Gets the first prefab.</summary>
        /// <value>The first prefab.</value>
        [HideInInspector]
        public GameObject FirstPrefab
        {
            get
            {
                // With an empty prefabs array this indexing throws.
                return prefabs[0];
            }
        }

        /// <summary>Tells whethe to deactive gameobjects or not.</summary>
        public bool dontDisable;

        /// <summary>No of pooled elements.</summary>
        private int count;
        private Vector3 hidePosition;

        /// <summary>Awake this instance.</summary>
        void Awake()
        {
            // Without autoPreload, list stays null until PreloadObjects is called, and Create
            // would fail when it adds to it.
            if (autoPreload)
            {

                PreloadObjects();

            }

        }

        /// <summary>Preload gameObjects and add to list.</summary>
        public void PreloadObjects()
        {
            // Free objects are parked one far-clip distance below the origin, e.g. a far plane of
            // 1000 gives (0, -1000, 0). Camera.main must exist when this runs.
            hidePosition = new Vector3(0, -Camera.main.farClipPlane, 0);
            list = new List<GameObject>();
            // Every prefab gets noOfPreloadObjects instances, e.g. 3 prefabs with 2 each makes 6
            // objects.
            for (int i = 0, length = prefabs.Length; i < length; i++)
            {

                for (int j = 0; j < noOfPreloadObjects; j++)
                {

                    Create(prefabs[i]);
                }

            }
        }

        /// <summary>Returns an existing gameObject or Creates some.</summary>
        /// <param name="prefab">Prefab to be search for pooling,creation if not available.</param>
        /// <returns>GameObject , Either existing or created just now.</returns>
        public GameObject Pool(GameObject prefab)
        {
            // Matching is by name, so it depends on Create restoring the prefab name. The first
            // free match wins, and it is returned still hidden, so the caller must call
            // SetActiveInScope(pooledObject, true).
            for (int i = 0; i < count; i++)
            {



                // Without dontDisable, free means inactive. With dontDisable, free means parked at
                // hidePosition.
                if (!dontDisable && !list[i].activeSelf && prefab.name == list[i].name)
                {

                    return list[i];

                }
                else if (dontDisable && prefab.name == list[i].name && !ActiveSelfInScope(list[i]))
                {


                    return list[i];

                }
            }

            // When nothing is free the pool grows by one. It only shrinks through DestroyObject.
            return Create(prefab);

        }

        /// <summary>Creates an instance of prefab and add to list.</summary>
        /// <param name="prefab">The prefab to be pooling.</param>
        /// <returns>GameObject , Instantiated just now.</returns>
        private GameObject Create(GameObject prefab)
        {
            GameObject instance = Instantiate(prefab);



            // Instantiate adds "(Clone)" to the name, and Pool compares names, so the prefab name
            // is copied back.
            instance.name = prefab.name;

            instance.transform.parent = parent;

            // New instances start out free.
            SetActiveInScope(instance, false);

            list.Add(instance);

            // The loops run to count rather than list.Count, so count must be refreshed after
            // every list change.
            count = list.Count;

            return instance;


        }

        /// <summary>Sets whether gameObject can be interacted.</summary>
        /// <param name="pooledObject">The gameObject.</param>
        /// <param name="isToActive">If set to <c>true</c> [is to active].</param>
        public void SetActiveInScope(GameObject pooledObject, bool isToActive)
        {
            if (!isToActive)
            {

                if (dontDisable)
                {
                    // In dontDisable mode the object stays active and is parked out of view. The
                    // Disable message lets its components stop their own work, and there is no
                    // error if nothing receives it.
                    pooledObject.SetActive(true);
                    pooledObject.transform.position = hidePosition;
                    pooledObject.SendMessage("Disable", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    pooledObject.SetActive(false);
                }




            }
            else
            {
                if (dontDisable)
                {
                    // The object is not moved here. It keeps reading as free until something moves
                    // it away from hidePosition.
                    pooledObject.SendMessage("Enable", SendMessageOptions.DontRequireReceiver);

                }
                else
                {
                    pooledObject.SetActive(true);
                }

            }

        }

        /// <summary>Checks whether gameObject can be interacted or not.</summary>
        /// <param name="pooledObject">The gameObject.</param>
        /// <returns>bool , Unity active self value else checks based on position.</returns>
        public bool ActiveSelfInScope(GameObject pooledObject)
        {
            // Unity's Vector3 != is approximate, so anything within a tiny distance of
            // hidePosition counts as parked.
            return pooledObject.transform.position != hidePosition;
        }

        /// <summary>Removes element from list and destroy it.</summary>
        /// <param name="pooledObject">The gameObject.</param>
        public void DestroyObject(GameObject pooledObject)
        {
            // Removed from the list first so count matches it before the deferred Destroy.
            list.Remove(pooledObject);
            count = list.Count;
            Destroy(pooledObject);
        }

        /// <summary>Destroys the complete pool.</summary>
        public void DestroyObjects()
        {
            for (int i = 0; i < count; i++)
            {


                // Destroy is deferred to the end of the frame, so these objects still exist for
                // the rest of this frame.
                Destroy(list[i]);
            }

            list.Clear();
            count = list.Count;
        }
    }
}
