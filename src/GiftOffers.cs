/*
 * Two gift offers: a first-time offer and a daily offer.
 */
using UnityEngine;

public enum GiftOffers
{
	firstTimeOffer,
	dailyOffer
}
