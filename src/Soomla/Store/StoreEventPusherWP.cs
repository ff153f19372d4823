/*
 * A subclass of StoreEvents.StoreEventPusher that adds no members of its own.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;

namespace Soomla.Store
{
	public class StoreEventPusherWP : StoreEvents
		.StoreEventPusher
	{
	
	}
}
