/*
 * Sets the global Main.HELPFINISH flag when FinishHelp is called.
 */
using UnityEngine;

public class HelpItem : MonoBehaviour {
 

	void Start () {
	
	}
	
	 
	void Update () {
	
	}
    public void FinishHelp()
    {
        Main.HELPFINISH = true;
    }
  
}
