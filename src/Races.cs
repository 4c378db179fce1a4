/*
 * Turns Race values into localization keys and names, reads a stored race choice, and maps races
 * to monster kinds. Race.None stands for a random pick and always occupies index 0 of the choice
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Races
{
	public static string RaceString(Race race)
	{
		return Localization.Get(RaceKey(race));
	}

    public static string RaceKey(Race race)
    {
        if (race == Race.None)
            return "Random";

        return race.ToString();
    }
	
	public static Race GetRaceFromPrefs(string key)
	{
		var races = new List<Race>() { Race.None};
		races.AddRange(The.setup.AllowedRaces);
		
		// The stored value is an index into the list built above, so the default 0 selects
		// Race.None.
		var raceIndex = new PrefsInt(key, 0);
		var currRace = Race.None;
		
		// An index past the end falls back to None. For example, with two allowed races the list
		// has three entries, so a stored 3 is rejected.
		if(races.Count > raceIndex)
		{
			currRace = races[raceIndex];
		}
		else
		{
			Debug.Log("Current race not found:" + raceIndex);
		}
		
		return currRace;
	}
	
	public static MonsterKind RaceMonster(Race currentRace)
	{
		if(currentRace == Race.None)
			return MonsterKind.None;

		if(EnumHelper.RaceMonsterKinds.ContainsKey(currentRace))
		{
			return EnumHelper.RaceMonsterKinds[currentRace];
		}
		else
		{
			Debug.LogWarning("Not found kind for race:" + currentRace);
		}

		return MonsterKind.None;
	}
}
