/*
 * Pairs a sale zone with a chance, and converts to and from JSON. Deserialize parses text and
 * hands off to DeserializeJson. SerializeJson writes a type tag, the place name, and the chance
 * when it is non-zero.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System;

public class TriggerData {
	public SpecialSaleZone place;
	public int	chance		;

	public TriggerData(){
	}

	public static TriggerData Deserialize(string s)
	{
		return DeserializeJson(JsonObject.Parse(s));
	}
	
	public static TriggerData DeserializeJson(JsonObject source)
	{
		if (source == null)
		{
			return null;
		}
		
		var result = new TriggerData();
		// WIN is the fallback when the place is missing, empty or fails to parse. The parse error
		// is logged instead of thrown, so chance is still read.
		result.place = SpecialSaleZone.WIN;
		try {
			var s_place = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("place"));
			if (s_place != String.Empty)
				result.place = (SpecialSaleZone) Enum.Parse(typeof(SpecialSaleZone), s_place);
		} catch(Exception ex){
			Debug.LogError ("Enum parse error " + ex);
		}
		result.chance = (int) source.GetLong("chance");

		return result;
	}

	public string Serialize() 
	{
		return SerializeJson().ToString();
	}
	
	public JsonObject SerializeJson()
	{
		var result = new JsonObject();
		result.Add("_t", "TriggerData");
		result.Add("place", Utils.EncodeNonAsciiCharacters(place.ToString()));
		if (chance != 0)
			result.Add("chance", chance);
		
		return result;
	}
}
