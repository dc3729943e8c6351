/*
 * Sets every UI widget listed in the inspector active again when TmpShow is called.
 */
using UnityEngine;

public class TmpUIhide : MonoBehaviour {

	[SerializeField] UIWidget[] uis;
	
	public void TmpHide(){
	}

	public void TmpShow(){
		for (int i = 0; i < uis.Length; i++)
		{
			uis[i].gameObject.SetActive(true);
		}
	}
}
