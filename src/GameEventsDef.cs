/*
 * Lists the events GameEventDealer.DealEvent handles; MissionComplete is the only value.
 */
using UnityEngine;

public class GameEventsDef
{
	public enum EEvent
	{
		MissionComplete
	}
}
