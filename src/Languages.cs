/*
 * Twenty-seven language names; English is zero and the values follow declaration order, so
 * inserting an entry renumbers the ones after it.
 */
using UnityEngine;

public enum Languages
{
	English,
	Chinese,
	Portuguese,
	Indonesian,
	Korean,
	Italian,
	Dutch,
	German,
	Japanese,
	Spanish,
	Swedish,
	Russian,
	Hebrew,
	Turkish,
	Vietnamese,
	Arabic,
	Romanian,
	Polish,
	Greek,
	French,
	Czech,
	Danish,
	Finnish,
	Phillipines,
	Malay,
	Norwegian,
	Thai
}
