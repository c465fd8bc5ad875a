/*
 * Three interstitial-ad handlers that take an index and do nothing.
 */
using UnityEngine;

public class interstatial_script : MonoBehaviour
{
	private void AdfurikunIntersAdClose(int index){
	}
	
	private void AdfurikunIntersAdCustomClose(int index){
	}
	
	private void AdfurikunIntersAdNotDisplayed(int index){
	}
}
