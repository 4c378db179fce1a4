/*
 * Shows a spell's tutorial comic by instantiating the prefab at the spell's enum position,
 * parented here at local origin and unit scale.
 */
using System;
using UnityEngine;


public class SpellPopupTutorial : MonoBehaviour
{
	[Tooltip("Tutorial comix prefab")]
	public GameObject[] ComixPrefabs;	

	public GameObject Comix { get; protected set; }

	public void ShowTutorial(SpellKind spellKind)
	{
		CreateComix(GetPrefab(spellKind));
	}

	void CreateComix(GameObject comixPrefab)
	{
		if(comixPrefab == null)
			return;
		
		Comix = GameObject.Instantiate(comixPrefab);
		Comix.transform.parent = this.transform;
		Comix.transform.localPosition = Vector3.zero;
		Comix.transform.localScale = Vector3.one;
	}

	GameObject GetPrefab(SpellKind spellKind)
	{
		if(!IsPrefabListRight())
			return null;

		return ComixPrefabs[spellKind.GetIndex()];
	}

	bool IsPrefabListRight()
	{
		if(ComixPrefabs == null)
			return false;

		// Nothing is shown when the array length differs from the SpellKind count, or when the
		// chosen element is null.
		if(ComixPrefabs != null && ComixPrefabs.Length != Enum.GetNames(typeof(SpellKind)).Length)
			return false;

		return true;
	}
}
