/*
 * Holds one offer: a chance, an origin and a target purchase, and an image URL, with JSON
 * round-tripping. Deserialize parses text and hands the object to DeserializeJson. Serialize
 * stringifies the JsonObject built by SerializeJson.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System;

public class OfferData {
	public int	chance		;
	public PurchaseKind originProductId;
	public PurchaseKind targetProductId;
	public string imageUrl;

	/// <summary>
	/// Filled at runtime only; neither SerializeJson nor DeserializeJson touches it.
	/// </summary>
	internal Texture2D Image {get; set;} // is not serialized

	public OfferData(){
	}

	public static OfferData Deserialize(string s)
	{
		return DeserializeJson(JsonObject.Parse(s));
	}
	
	public static OfferData DeserializeJson(JsonObject source)
	{
		if (source == null)
		{
			return null;
		}
		
		var result = new OfferData();
		result.chance = (int) source.GetLong("chance");
		result.originProductId = PurchaseKind.None;
		// A missing, empty or unknown product name leaves None; the parse error is logged rather
		// than thrown, so the remaining fields still load.
		try {
			var s_originProductId = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("originProductId"));
			if (s_originProductId != String.Empty)
				result.originProductId = (PurchaseKind) Enum.Parse(typeof(PurchaseKind), s_originProductId);
		} catch(Exception ex){
			Debug.LogError ("Enum parse error " + ex);
		}
		result.targetProductId = PurchaseKind.None;
		try {
			var s_targetProductId = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("targetProductId"));
			if (s_targetProductId != String.Empty)
				result.targetProductId = (PurchaseKind) Enum.Parse(typeof(PurchaseKind), s_targetProductId);
		} catch(Exception ex){
			Debug.LogError ("Enum parse error " + ex);
		}
		result.imageUrl = source.GetString("imageUrl");

		return result;
	}
	
	public string Serialize()
	{
		return SerializeJson().ToString();
	}
	
	public JsonObject SerializeJson()
	{
		var result = new JsonObject();
		// Type tag for readers of the JSON; DeserializeJson does not check it.
		result.Add("_t", "OfferData");
		// A zero chance is left out of the output entirely.
		if (chance != 0)
			result.Add("chance", chance);
		result.Add("originProductId", Utils.EncodeNonAsciiCharacters(originProductId.ToString()));
		result.Add("targetProductId", Utils.EncodeNonAsciiCharacters(targetProductId.ToString()));
		if (imageUrl != null)
			result.Add("imageUrl", imageUrl);
		return result;
	}
}
