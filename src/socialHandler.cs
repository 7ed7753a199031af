/*
 * Drives the social panel animator through its integer status parameter. Awake sets it to 0, and
 * ShowHideSocials switches to 2 from 0 or 1, otherwise to 1.
 */
using UnityEngine;

public class socialHandler : MonoBehaviour {

	public int socialStatusInt;
	public Animator socialAnim;
	void Awake () 
	{
		socialStatusInt = 0;
		OpenSocialPanel(socialStatusInt);
	}
	
	 void OpenSocialPanel (int status)
	{
		socialAnim.SetInteger("status",status);
	}
	
	 void ShowHideSocials () 
	{
		if(socialStatusInt == 0 || socialStatusInt == 1) 
		{
			socialStatusInt = 2;
		}
		
		else
		{
			socialStatusInt = 1;
		}
		
		OpenSocialPanel(socialStatusInt);
	}
}
