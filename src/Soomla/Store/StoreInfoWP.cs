/*
 * A subclass of StoreInfo that adds no members of its own.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;

namespace Soomla.Store {
	public class StoreInfoWP : StoreInfo {
	}
}
