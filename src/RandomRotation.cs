/*
 * On Awake, sets local rotation to Euler angles picked at random per axis between the from and to
 * vectors.
 */
using System;
using UnityEngine;

public class RandomRotation : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	
	public void Awake()
	{
		var rot = new Vector3(UnityEngine.Random.Range(from.x, to.x), UnityEngine.Random.Range(from.y, to.y), UnityEngine.Random.Range(from.z, to.z));
		this.transform.localRotation = Quaternion.Euler(rot);
	}
}
