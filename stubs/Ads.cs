// Stand-in for the ad service: shows no ad, and says on the console where one would show.
using UnityEngine;

public class Ads : MonoBehaviour
{
	public void ShowAd () => Debug.Log ("an ad would show here");
}
