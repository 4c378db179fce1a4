/*
 * Each frame, in the editor too, rebuilds the attached Rigidbody's constraints from the six freeze
 * flags, so these settings replace constraints set anywhere else.
 */
using UnityEngine;
[ExecuteInEditMode]
[AddComponentMenu("Uni2D/Utilities/OverrideRigidBodyConstraints")]
public class OverrideRigidBodyConstraints : MonoBehaviour{
	
	[System.Serializable]
	public class FreezeAxes{
		public bool x=false;
		public bool y=false;
		public bool z=false;
	}

	public FreezeAxes freezePosition=new FreezeAxes();
	public FreezeAxes freezeRotation=new FreezeAxes();
	
	void Update(){
		// Without a Rigidbody the component does nothing.
		if(GetComponent<Rigidbody>()!=null){
			// Starting from None unfreezes every unchecked axis; for example, only
			// freezePosition.y set yields FreezePositionY alone.
			RigidbodyConstraints constraints=RigidbodyConstraints.None;
			
			if(freezePosition.x==true) constraints |= RigidbodyConstraints.FreezePositionX;
			if(freezePosition.y==true) constraints |= RigidbodyConstraints.FreezePositionY;
			if(freezePosition.z==true) constraints |= RigidbodyConstraints.FreezePositionZ;

			if(freezeRotation.x==true) constraints |= RigidbodyConstraints.FreezeRotationX;
			if(freezeRotation.y==true) constraints |= RigidbodyConstraints.FreezeRotationY;
			if(freezeRotation.z==true) constraints |= RigidbodyConstraints.FreezeRotationZ;
			
			GetComponent<Rigidbody>().constraints=constraints;
		}
	}
}
