using UnityEngine;
using UnityEngine.UI;
public class RewardMessage : MonoBehaviour
{
    public Text txtReward;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Activates the message object and shows the reward as a plain number. Close hides it again.
    /// </summary>
    public void ShowRewardMessage(int reward)
    {
        this.gameObject.SetActive(true);       
	    txtReward.text = reward.ToString();
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
