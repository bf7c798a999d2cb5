/*
 * Keeps a Text label showing the diamond balance from DataController. The label is refreshed on
 * Start and whenever OnMoneyUpdated fires while it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiamondView : MonoBehaviour {

    private Text balance;

	private int balanceAmount;

	private void Awake()
	{
        balance = gameObject.GetComponent<Text>();
	}

	private void Start()
	{
		UpdateView();
	}
    
    void OnEnable()
    {
        // Paired with the removal in OnDisable, so hidden or destroyed labels stop receiving the
        // static event.
        DataController.OnMoneyUpdated += UpdateView;
    }

    void OnDisable()
    {
        DataController.OnMoneyUpdated -= UpdateView;
    }

	//PUBLIC METHODS
	public void UpdateView()
	{
		balanceAmount = DataController.Controller.DiamondBalance;
        balance.text = balanceAmount.ToString();
	}
}
