/*
 * A subclass of VirtualGoodsStorage that adds no members of its own.
 */
using Soomla.Store;

namespace Soomla.Store {
	public class VirtualGoodsStorageWP : VirtualGoodsStorage {
	}
}
