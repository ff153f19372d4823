namespace Soomla.Store
{
    /// <summary>
    /// This Class is a specific WP implementation of the SoomlaStore class.
    /// </summary>
    public class SoomlaStoreWP : SoomlaStore {
        /// <summary>
        /// Empty constructor; all behaviour comes from the SoomlaStore base class.
        /// </summary>
        public SoomlaStoreWP() {
        }
    }
}
