/*
 * Drives the bus show room: the arrow buttons step through four buses, moving the camera with
 * Animator bools and swapping the info sprite, and BusStatus then shows the lock, buy button and
 * price for the bus now in view. Ownership is kept in PlayerPrefs as "Bus"+n+"Status" (1 owned, 0
 * or unset locked), and bus 1 needs none. Buying runs through BuyButtonClicked and then the Yes,
 * No or OK dialog handlers, which hide and restore the navigation buttons around the dialog;
 * selecting saves SelectedBus and loads MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelectionScriptNew : MonoBehaviour {
	public Animator MainCamera;
	public Text cashText;
	public Sprite bus1info;
	public Sprite bus2info;
	public Sprite bus3info;
	public Sprite bus4info;
	public Image BusInfo;
	public GameObject BuyButton;
	public GameObject Locked;
	/// <summary>
	/// Holds prices from bus 2 on: bus n's price is busPrices[n-2], so busPrices[0] is bus 2's
	/// price.
	/// </summary>
	public int[] busPrices;
	public Text BusPriceText;
	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;
	public GameObject leftButton;
	public GameObject rightButton;
	
	/// <summary>
	/// Number of the bus in view, 1 to 4; Start sets 1 and the arrow handlers wrap it.
	/// </summary>
	private int currentBus;
	// Use this for initialization
	void Start () {
		Time.timeScale=1;
		currentBus=1;
		cashText.text = "$ "+PlayerPrefs.GetInt("UserCash");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Steps down with wraparound, 1 to 4 to 3 to 2 to 1; each branch clears the bool for the bus
	/// being left and sets the one for its new target before currentBus is changed.
	/// </summary>
	public void rightButtonClicked(){
		if(currentBus==1){
			MainCamera.SetBool("gotobus1",false);
			MainCamera.SetBool("gotobus4",true);
			BusInfo.sprite = bus4info;
		}else if(currentBus==2){
			MainCamera.SetBool("gotobus2",false);
			MainCamera.SetBool("gotobus1",true);
			BusInfo.sprite = bus1info;
		}else if(currentBus==3){
			MainCamera.SetBool("gotobus3",false);
			MainCamera.SetBool("gotobus2",true);
			BusInfo.sprite = bus2info;
		}else if(currentBus==4){
			MainCamera.SetBool("gotobus4",false);
			MainCamera.SetBool("gotobus3",true);
			BusInfo.sprite = bus3info;
		}
		if(currentBus == 1){
			currentBus = 4;
		}
		else{
			currentBus --;
		}
		
		BusStatus(currentBus);
	}
	
	/// <summary>
	/// Mirror of rightButtonClicked, stepping up instead, with 4 wrapping to 1.
	/// </summary>
	public void LeftButtonClicked(){
		MainCamera.speed=1;
		if(currentBus==1){
			MainCamera.SetBool("gotobus1",false);
			MainCamera.SetBool("gotobus2",true);
			BusInfo.sprite = bus2info;
		}else if(currentBus==2){
			MainCamera.SetBool("gotobus2",false);
			MainCamera.SetBool("gotobus3",true);
			BusInfo.sprite = bus3info;
		}else if(currentBus==3){
			MainCamera.SetBool("gotobus3",false);
			MainCamera.SetBool("gotobus4",true);
			BusInfo.sprite = bus4info;
		}else if(currentBus==4){
			MainCamera.SetBool("gotobus4",false);
			MainCamera.SetBool("gotobus1",true);
			BusInfo.sprite = bus1info;
		}
		if(currentBus == 4){
			currentBus = 1;
		}
		else{
			currentBus ++;
		}
		
		BusStatus(currentBus);
	}
	
	private void BusStatus(int busNumber){
		if(busNumber!=1){
			// An unsaved key reads 0, so a bus never bought shows as locked; a value other than 0
			// or 1 leaves the UI as it was.
			int status = PlayerPrefs.GetInt("Bus"+busNumber+"Status");
			
			if(status==0){
				Locked.SetActive(true);
				BuyButton.SetActive(true);
				BusPriceText.text = "$ "+busPrices[busNumber-2];
			}else if(status==1){
				Locked.SetActive(false);
				BuyButton.SetActive(false);
				BusPriceText.text = string.Empty;
			}
		}else if(busNumber==1){
			Locked.SetActive(false);
			BuyButton.SetActive(false);
			BusPriceText.text = string.Empty;
		}
	}
	
	public void BuyButtonClicked(){
		int cash = PlayerPrefs.GetInt("UserCash");
		if(cash >= busPrices[currentBus-2]){
			BuyDialog.SetActive(true);
			HideLockedButtons();
		}else{
			NotEnoughCashDialog.SetActive(true);
			HideLockedButtons();
		}
	}

	private void HideLockedButtons(){
		BuyButton.SetActive(false);
		Locked.SetActive(false);
		leftButton.SetActive(false);
		rightButton.SetActive(false);
	}
	
	private void ShowLockedButtons(){
		BuyButton.SetActive(true);
		Locked.SetActive(true);
		leftButton.SetActive(true);
		rightButton.SetActive(true);
	}
	
	public void OkButtonNotEnoughCash(){
		NotEnoughCashDialog.SetActive(false);
		ShowLockedButtons();
	}
	
	public void NoButtonClickedBuyDialog(){
		BuyDialog.SetActive(false);
		ShowLockedButtons();
	}
	
	public void YesButtonClickedBuyDialog(){
		BuyDialog.SetActive(false);
		leftButton.SetActive(true);
		rightButton.SetActive(true);
		PlayerPrefs.SetInt ("Bus" + currentBus + "Status", 1);
		int cash = PlayerPrefs.GetInt("UserCash");
		cash = cash - busPrices[currentBus-2];
		PlayerPrefs.SetInt ("UserCash",cash);
		cashText.text = ""+cash;
	}
	
	public void SelectButtonClicked(){
		int status = PlayerPrefs.GetInt("Bus"+currentBus+"Status");
		if(status==1 || currentBus == 1){
			PlayerPrefs.SetInt ("SelectedBus",currentBus);
			Application.LoadLevel("MainMenu");
		}else{
			BuyButtonClicked();
		}
	}
}
