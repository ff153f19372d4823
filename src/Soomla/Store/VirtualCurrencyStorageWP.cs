/*
 * A subclass of VirtualCurrencyStorage that adds no members of its own.
 */
using Soomla.Store;

namespace Soomla.Store {
	public class VirtualCurrencyStorageWP : VirtualCurrencyStorage {
	}
}
