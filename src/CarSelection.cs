/*
 * Runs a menu scene that takes the player from choosing a car, through choosing a mode and a
 * track, and in career mode a level, to loading the race scene in the background. The four jeep
 * objects and their spec panels are switched so one car shows at a time, and carNum records which
 * one. The flags carSelection, modeSelect, trackSelection and levelselection mark the current
 * screen, and back() reads them together with the cashStore and insufficientCash overlay flags to
 * step back one screen. The choices reach the race scene only through PlayerPrefs keys such as the
 * jeep control flags, maxSpeed, carAcceleration, Mission and careerMode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CarSelection : MonoBehaviour {
	
	public GameObject redJeep;
	public GameObject blueJeep;
	public GameObject greenJeep;
	public GameObject greyJeep;
	public GameObject nextbtn;
	
	/// <summary>
	/// Screen flags. back() tests levelselection first, then trackSelection, then modeSelect, and
	/// treats all false as the car selection screen, so at most one of them should be true at a
	/// time.
	/// </summary>
	private bool modeSelect;
	private bool carSelection;
	private bool trackSelection;	
	private bool levelselection;
	private bool car1;
	private bool car2;
	private bool car3;
	private bool car4;
	/// <summary>
	/// Set once StartGame begins loading. It stops a second load and blocks Escape from navigating
	/// while the load runs.
	/// </summary>
	private bool loading;
	/// <summary>
	/// Holds 1 to 4 to match the jeep on show. buy() and gotoTrackSelection() branch on it.
	/// </summary>
	public int carNum;
	/// <summary>
	/// Update copies this operation's progress to the bar and the percent label on every frame once
	/// it is non-null.
	/// </summary>
	AsyncOperation async;
	string levelName;
	public GameObject loadingPanel;
	
	public GameObject selectmodePanel;
	public GameObject carSelectionPanel;
	public GameObject carShop;
	public GameObject envPanel;
	public GameObject levelPanel;	
	public GameObject insufficientCashPanel;	
	public GameObject cashStorePanel;
	public Text maxSpeed;
	public Text acceleration;
	public Text carPrice;
	public Text cash;
	private int max_speed;
	private int car_acceleration;
	public GameObject buyBtn;
	public GameObject startBtn;
	private string price;
	private int remainingcash;
	
	public GameObject pricetag;
	
	public GameObject car1specs;
	public GameObject car2specs;
	public GameObject car3specs;
	public GameObject car4specs;
	
	hoMove homoveScript;
	
	public GameObject glowindicator;
	public GameObject level2Poitner;
	public GameObject level3Poitner;
	
	public Image progressbar;
	public GameObject disableStartbtn;
	public GameObject progress_bar;
	
	public Text progress;
	
	public AudioClip buttonClick;
	
	public GameObject next_trackbtn;
	public GameObject previous_trackbtn;
	public GameObject [] tracks;
	public GameObject track1btn;
	public GameObject track2btn;
	public GameObject track3btn;
	/// <summary>
	/// Counts the track page from 1 to 3. NextTracks wraps it and the screen changes reset it to 1.
	/// </summary>
	int trackcounter = 1;
	
	public Sprite yellowHighlight;
	public Sprite white;
	/// <summary>
	/// These flags record an open overlay panel. back() closes the overlay before it leaves any
	/// screen.
	/// </summary>
	bool cashStore;
	bool insufficientCash;

	GameObject currentObj;
	string currentobjName;
	string currentbtn;
	// Use this for initialization
	void Awake(){
	// Fills the cash label before the first frame. Update then refreshes it on every frame, so
	// purchases show at once.
	cash.text = "$" + PlayerPrefs.GetInt("cashEarned"); 
	}
	void Start () {
		// AdCount starts at 1 only when the key is absent. Otherwise the stored value is written
		// back unchanged. StartGame later reads its parity.
		if(PlayerPrefs.HasKey("AdCount")){
			PlayerPrefs.SetInt("AdCount", PlayerPrefs.GetInt("AdCount"));
		}else{
			PlayerPrefs.SetInt("AdCount", 1);
		}
		print("AdCount Value: " + PlayerPrefs.GetInt("AdCount"));

		// Sets the clock to normal speed so that time-scaled motion, such as the wheel spin, runs
		// in this menu whatever scale was in effect on entry.
		Time.timeScale = 1;
		trackcounter=1;
		carSelection=true;
		modeSelect = trackSelection = levelselection =false;
		levelName="Track1";
		nextbtn.SetActive(true);
		buyBtn.SetActive(false);

		// Mission is reset to 1 on every entry to the scene. Only the level buttons raise it.
		PlayerPrefs.SetInt("Mission",1);
		PlayerPrefs.Save();

		loading = false;
		// Any value other than "False", including a missing key, is saved as "True" and turns the
		// listener volume up. The two checks below then start or stop the camera's music to match.
		if(PlayerPrefs.GetString("MusicOn") == "False"){
			PlayerPrefs.SetString("MusicOn","False");	
			PlayerPrefs.Save();
		}else{
			PlayerPrefs.SetString("MusicOn","True");	
			PlayerPrefs.Save();
			AudioListener.volume = 1;
		}
		
		if(PlayerPrefs.GetString("MusicOn") == "True"){
			Camera.main.audio.Play();	
			AudioListener.volume = 1;
		}
		
		if(PlayerPrefs.GetString("MusicOn") == "False"){
			Camera.main.audio.Stop();
		}
		// GetInt returns 0 for a missing key, so this branch also shows the free blue jeep as the
		// default car on a first run.
		if(PlayerPrefs.GetInt("carnum") == 0){
			moveCar1_Default();
			carNum=1;
		}
		
		glowindicator.SetActive(true);

		print("Showing Banner at car selection..");
	}
	
	/// <summary>
	/// Hides the insufficient-cash panel and clears its flag, so a later back() closes only the
	/// store.
	/// </summary>
	public void cashStoreFtn(){
			cashStorePanel.SetActive(true);
			insufficientCashPanel.SetActive(false);
			insufficientCash = false;
			cashStore = true;
	}
	public void closeCashStoreFtn(){
			cashStorePanel.SetActive(false);
			cashStore = false;
	}
	// Update is called once per frame
	void Update () {
		// Escape acts as the back button, with a click sound, except while a scene is loading.
		if(Input.GetKeyDown(KeyCode.Escape)){
				if(!loading) {
						ButtonClickfunx();
						back();
				}
		}
		
		// In the level screen, each lock pointer stays visible until the level before it is saved
		// as cleared.
		if(levelselection){

				if(PlayerPrefs.GetString("Level1Clear")=="True"){
					level2Poitner.SetActive(false);
				}else{
					level2Poitner.SetActive(true);
				}

				if(PlayerPrefs.GetString("Level2Clear")=="True"){
					level3Poitner.SetActive(false);
				}else{
					level3Poitner.SetActive(true);
				}
		}

		cash.text = "$" + PlayerPrefs.GetInt("cashEarned"); 
		if(async!=null){
			progressbar.fillAmount = async.progress;
			progress.text = Mathf.RoundToInt(async.progress * 100)+"%";
		}
	}

	/// <summary>
	/// Reads the price from the label that MoveCar2 to MoveCar4 filled in. For example, "$10000"
	/// becomes 10000 once the symbol and commas are stripped, and 25000 saved cash leaves 15000.
	/// The label must hold a plain number after stripping.
	/// </summary>
	public void buy(){
		price = carPrice.text;
		price = price.Replace("$", string.Empty);
		price = price.Replace(",", string.Empty);
		price = price.Trim();
		
		// If the cash is short, nothing is deducted. The insufficient-cash panel opens instead,
		// and back() closes it.
		if(int.Parse(price) <= PlayerPrefs.GetInt("cashEarned")){
			remainingcash = PlayerPrefs.GetInt("cashEarned") - int.Parse(price);
			PlayerPrefs.SetInt("cashEarned", remainingcash);
			PlayerPrefs.Save();
			
			// Marks the shown car as owned and swaps the buy button for the next button, so
			// gotoTrackSelection now accepts it.
			if(carNum == 2){
				PlayerPrefs.SetString("car2purchased", "True");
				PlayerPrefs.Save();
				buyBtn.SetActive(false);
				nextbtn.SetActive(true);
			}else if(carNum == 3){
				PlayerPrefs.SetString("car3purchased", "True");
				PlayerPrefs.Save();
				buyBtn.SetActive(false);
				nextbtn.SetActive(true);
			}else if(carNum == 4){
				PlayerPrefs.SetString("car4purchased", "True");
				PlayerPrefs.Save();
				buyBtn.SetActive(false);
				nextbtn.SetActive(true);
			}
			print("cash deducted");
		}else{
			insufficientCashPanel.SetActive(true);
			insufficientCash = true;
		}
	}

	public void CancelInsufficientPanel(){
		insufficientCashPanel.SetActive(false);
		insufficientCash = false;
	}
	/// <summary>
	/// Leaves car selection for the track screen with the counter back at page 1. It then saves the
	/// chosen car's control flag and stats. For example, an owned car 3 gives jeep3Control "True",
	/// maxSpeed 60 and carAcceleration 8. An unowned car 2 to 4 matches no branch, so the saved
	/// keys keep their earlier values.
	/// </summary>
	public void gotoTrackSelection(){
		closeModePanelftn();
		glowindicator.SetActive(false);
		trackSelection = true;
		carSelection = false;
		carSelectionPanel.SetActive(false);
		envPanel.SetActive(true);
		trackcounter=1;
		carShop.SetActive(false);
		next_trackbtn.SetActive(true);
		previous_trackbtn.SetActive(false);	
	
		//Enable the control for the selected Jeep ; rest are disabled 
		if(carNum == 1){
			PlayerPrefs.SetString("jeep1Control","True");
			PlayerPrefs.SetString("jeep2Control","False");
			PlayerPrefs.SetString("jeep3Control","False");
			PlayerPrefs.SetString("jeep4Control","False");
			PlayerPrefs.Save();
			maxSpeed.text = "30";
			acceleration.text = "8";
			// The stats are parsed back from the labels that were just set, so the label text and
			// the saved ints stay equal.
			max_speed = int.Parse(maxSpeed.text);
			car_acceleration = int.Parse(acceleration.text);
			PlayerPrefs.SetInt("maxSpeed",max_speed);
			PlayerPrefs.SetInt("carAcceleration",car_acceleration);
			PlayerPrefs.Save();
		}else if(carNum == 2 && PlayerPrefs.GetString("car2purchased") == "True"){
			PlayerPrefs.SetString("jeep2Control","True");
			PlayerPrefs.SetString("jeep1Control","False");
			PlayerPrefs.SetString("jeep3Control","False");
			PlayerPrefs.SetString("jeep4Control","False");
			PlayerPrefs.Save();
			maxSpeed.text = "40";
			acceleration.text = "10";
			max_speed = int.Parse(maxSpeed.text);
			car_acceleration = int.Parse(acceleration.text);
			PlayerPrefs.SetInt("maxSpeed",max_speed);
			PlayerPrefs.SetInt("carAcceleration",car_acceleration);
			PlayerPrefs.Save();	
		}else if(carNum == 3 && PlayerPrefs.GetString("car3purchased") == "True"){
			PlayerPrefs.SetString("jeep3Control","True");
			PlayerPrefs.SetString("jeep1Control","False");
			PlayerPrefs.SetString("jeep2Control","False");
			PlayerPrefs.SetString("jeep4Control","False");
			PlayerPrefs.Save();
			maxSpeed.text = "60";
			acceleration.text = "8";
			max_speed = int.Parse(maxSpeed.text);
			car_acceleration = int.Parse(acceleration.text);
			PlayerPrefs.SetInt("maxSpeed",max_speed);
			PlayerPrefs.SetInt("carAcceleration",car_acceleration);
			PlayerPrefs.Save();	
		}else if(carNum == 4 && PlayerPrefs.GetString("car4purchased") == "True"){
			PlayerPrefs.SetString("jeep4Control","True");
			PlayerPrefs.SetString("jeep1Control","False");
			PlayerPrefs.SetString("jeep2Control","False");
			PlayerPrefs.SetString("jeep3Control","False");
			PlayerPrefs.Save();
			maxSpeed.text = "50";
			acceleration.text = "10";
			max_speed = int.Parse(maxSpeed.text);
			car_acceleration = int.Parse(acceleration.text);
			PlayerPrefs.SetInt("maxSpeed",max_speed);
			PlayerPrefs.SetInt("carAcceleration",car_acceleration);
			PlayerPrefs.Save();	
		}

	}
	
	/// <summary>
	/// Career mode opens the level panel. Any other mode starts loading the fixed levelName at
	/// once.
	/// </summary>
	public void gotoLevelSelection(){
		if(PlayerPrefs.GetString("careerMode") == "True"){
			trackSelection = false;
			carSelection = false;
			levelselection = true;
			levelPanel.SetActive(true);
			envPanel.SetActive(false);

		} else {
			progress_bar.SetActive(true);
			StartGame();
		}

		
	}

	/// <summary>
	/// Alternates ads by AdCount parity. With AdCount 1 (odd), CallUnity is set to 1 and AdCount
	/// becomes 2. The next call sees 2 (even), shows the AdMob interstitial and moves AdCount to 3.
	/// This step runs on every call, even when loading is already true.
	/// </summary>
	public void StartGame(){
		if(PlayerPrefs.GetInt("AdCount")%2 == 0){
			print("Showing admob when ad count is EVEN: " + PlayerPrefs.GetInt("AdCount"));
			AdsManager.ShowAdmobInterstitial();
			PlayerPrefs.SetInt("AdCount",PlayerPrefs.GetInt("AdCount")+1);
		}else{
			print("Showing UntiyAd when ad count is ODD: " + PlayerPrefs.GetInt("AdCount"));
			PlayerPrefs.SetInt("CallUnity",1);
			PlayerPrefs.SetInt("AdCount",PlayerPrefs.GetInt("AdCount")+1);
		}


				// The loading guard allows only one scene load per visit. Assigning async starts
				// the progress display in Update.
				if(!loading)
				{
					progress_bar.SetActive(true);
					async = Application.LoadLevelAsync (levelName); 
					LoadALevel(levelName);
					loading = true;
				}
				
	}
	
	/// <summary>
	/// Coroutine that starts an asynchronous load of the named scene and yields until it completes.
	/// </summary>
	IEnumerator LoadALevel(string levelName){
		async = Application.LoadLevelAsync (levelName);
		yield return async;
	}

	/// <summary>
	/// Uses the name of the button the EventSystem last selected. The button whose name holds
	/// track1, track2 or track3 gets a yellow first child image, and the other two track buttons
	/// turn white. A name with none of these changes nothing.
	/// </summary>
	public void Trackftn(){
		currentObj = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
		currentobjName = currentObj.name;
		if(currentobjName.Contains("track1")){
			levelName = "Track1";
			currentObj.transform.GetChild(0).GetComponent<Image>().sprite = yellowHighlight;
			track2btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
			track3btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
		}
		else if(currentobjName.Contains("track2")){
			levelName = "Track1";
			currentObj.transform.GetChild(0).GetComponent<Image>().sprite = yellowHighlight;
			track1btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
			track3btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
		}
		else if(currentobjName.Contains("track3")){
			levelName = "Track1";
			currentObj.transform.GetChild(0).GetComponent<Image>().sprite = yellowHighlight;
			track1btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
			track2btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
		}
		print(levelName);
	}
	/// <summary>
	/// Wraps from 3 back to 1. For example, 3 becomes 4, which is reset to 1.
	/// </summary>
	public void NextTracks(){
		
		trackcounter++;
		
		if(trackcounter>3){
			trackcounter=1;
		}
		
		if(trackcounter==2){
			levelName="Track1";
		}else if(trackcounter == 3){
			levelName="Track1";
		}
		
		print(levelName);
		
	}
	
	/// <summary>
	/// At 1 it hides the previous button, and at 2 it shows the next button again. The counter has
	/// no lower bound, so values below 1 match neither branch.
	/// </summary>
	public void backTracks(){
		trackcounter--;
		if(trackcounter==1){
			previous_trackbtn.SetActive(false);
			levelName="Track1";
		}else if(trackcounter==2){
			next_trackbtn.SetActive(true);
			levelName="Track1";
		}
		
	}
	
	public void Track1(){
		levelName="Track1";
	}
	
	public void Track2(){
		levelName="Track1";
	}
	
	public void Track3(){
		levelName="Track1";
	}
	
	//Level Selection
	public void Level1(){
		startBtn.SetActive(true);
		disableStartbtn.SetActive(false);
		PlayerPrefs.SetInt("Mission",1);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Levels 2 to 5 open only when the level before them is saved as "True" in LevelNClear.
	/// Otherwise the disabled start button replaces the real one and Mission stays as it was.
	/// </summary>
	public void Level2(){
		if(PlayerPrefs.GetString("Level1Clear")=="True"){
			startBtn.SetActive(true);
			disableStartbtn.SetActive(false);
			PlayerPrefs.SetInt("Mission",2);
			PlayerPrefs.Save();
		}else{
			startBtn.SetActive(false);
			disableStartbtn.SetActive(true);
		}
	}
	
	public void Level3(){
		if(PlayerPrefs.GetString("Level2Clear")=="True"){
			startBtn.SetActive(true);
			disableStartbtn.SetActive(false);
			PlayerPrefs.SetInt("Mission",3);
			PlayerPrefs.Save();
		}else{
			startBtn.SetActive(false);
			disableStartbtn.SetActive(true);
		}
	}
	
	public void Level4(){
		if(PlayerPrefs.GetString("Level3Clear")=="True"){
			startBtn.SetActive(true);
			disableStartbtn.SetActive(false);
			PlayerPrefs.SetInt("Mission",4);
			PlayerPrefs.Save();
		}else{
			startBtn.SetActive(false);
			disableStartbtn.SetActive(true);
		}
	}
	
	public void Level5(){
		if(PlayerPrefs.GetString("Level4Clear")=="True"){
			startBtn.SetActive(true);
			disableStartbtn.SetActive(false);
			PlayerPrefs.SetInt("Mission",5);
			PlayerPrefs.Save();
		}else{
			startBtn.SetActive(false);
			disableStartbtn.SetActive(true);
		}
	}
	
	/// <summary>
	/// Shows the free blue jeep and its specs and hides the price tag, so buying never applies to
	/// car 1. Reset then StartMove restarts the hoMove component on the jeep's parent.
	/// </summary>
	public void MoveCar1() {
		car1specs.SetActive(true);
		pricetag.SetActive(false);
		carPrice.text = string.Empty;
		car2specs.SetActive(false);
		car3specs.SetActive(false);
		car4specs.SetActive(false);
		
		blueJeep.SetActive(true);
		redJeep.SetActive(false);
		greenJeep.SetActive(false);
		greyJeep.SetActive(false);		
		
		blueJeep.transform.parent.GetComponent<hoMove>().Reset();
		blueJeep.transform.parent.GetComponent<hoMove>().StartMove();
		// GameObject.Find returns only active objects, so this hides the first active object named
		// SkidSmoke, if there is one.
		if(GameObject.Find("SkidSmoke"))
		{
			GameObject.Find("SkidSmoke").SetActive(false);
		}
		buyBtn.SetActive(false);
		nextbtn.SetActive(true);
		carNum = 1;

		print("moveCar1 "+carNum);
		flares.timer = 10; 

		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			blueJeep.transform.parent.audio.enabled=true;
			blueJeep.transform.parent.audio.Play();
		}
	}
	
	
	
	/// <summary>
	/// The "$10000" label is the price that buy() parses. The buy button replaces next until
	/// car2purchased is "True".
	/// </summary>
	public void MoveCar2() {
		car2specs.SetActive(true);
		pricetag.SetActive(true);
		carPrice.text = "$10000";
		
		car3specs.SetActive(false);
		car4specs.SetActive(false);
		car1specs.SetActive(false);
		
		redJeep.SetActive(true);
		greenJeep.SetActive(false);
		greyJeep.SetActive(false);
		blueJeep.SetActive(false);
		
		redJeep.transform.parent.GetComponent<hoMove>().Reset();
		redJeep.transform.parent.GetComponent<hoMove>().StartMove();
		if(GameObject.Find("SkidSmoke"))
		{
			GameObject.Find("SkidSmoke").SetActive(false);
		}
		
		carNum = 2;
		print("moveCar2 "+carNum);
		if(PlayerPrefs.GetString("car2purchased") == "True"){
			buyBtn.SetActive(false);
			nextbtn.SetActive(true);
		}else{
			nextbtn.SetActive(false);
			buyBtn.SetActive(true);
		}

		flares.timer = 10; 

		if(PlayerPrefs.GetString("SoundOn")=="True")
		{		
			redJeep.transform.parent.audio.enabled=true;
			redJeep.transform.parent.audio.Play();
		}
	}
	
	/// <summary>
	/// Same pattern as MoveCar2 for the green jeep, with a $50000 price and the car3purchased key.
	/// </summary>
	public void MoveCar3() {
		car3specs.SetActive(true);
		pricetag.SetActive(true);
		carPrice.text = "$50000";
		car1specs.SetActive(false);
		car2specs.SetActive(false);
		car4specs.SetActive(false);

		greenJeep.SetActive(true);
		redJeep.SetActive(false);
		greyJeep.SetActive(false);
		blueJeep.SetActive(false);
		
		greenJeep.transform.parent.GetComponent<hoMove>().Reset();
		greenJeep.transform.parent.GetComponent<hoMove>().StartMove();
		if(GameObject.Find("SkidSmoke"))
		{
			GameObject.Find("SkidSmoke").SetActive(false);
		}
		
		carNum = 3;
		print("moveCar3"+carNum);

		if(PlayerPrefs.GetString("car3purchased") == "True"){
			buyBtn.SetActive(false);
			nextbtn.SetActive(true);
		}else{

			nextbtn.SetActive(false);
			buyBtn.SetActive(true);
		}

		flares.timer = 10; 

		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			greenJeep.transform.parent.audio.enabled=true;
			greenJeep.transform.parent.audio.Play();
		}


	}
	
	/// <summary>
	/// Same pattern for the grey jeep, with a $100000 price and the car4purchased key.
	/// </summary>
	public void MoveCar4() {
		car4specs.SetActive(true);
		pricetag.SetActive(true);
		carPrice.text = "$100000";
		car1specs.SetActive(false);
		car2specs.SetActive(false);
		car3specs.SetActive(false);

		greyJeep.SetActive(true);
		redJeep.SetActive(false);
		greenJeep.SetActive(false);
		blueJeep.SetActive(false);
		
		greyJeep.transform.parent.GetComponent<hoMove>().Reset();
		greyJeep.transform.parent.GetComponent<hoMove>().StartMove();
		if(GameObject.Find("SkidSmoke"))
		{
			GameObject.Find("SkidSmoke").SetActive(false);
		}
		
		carNum = 4;
		print("moveCar4 : "+carNum);
		if(PlayerPrefs.GetString("car4purchased") == "True"){
			buyBtn.SetActive(false);
			nextbtn.SetActive(true);
		}else{
			
			nextbtn.SetActive(false);
			buyBtn.SetActive(true);
		}

		flares.timer = 10; 
		
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			greyJeep.transform.parent.audio.enabled=true;
			greyJeep.transform.parent.audio.Play();
		}
	}
	
	/// <summary>
	/// Closes the innermost layer first: the cash store, then the insufficient-cash panel, then
	/// levels to tracks, tracks to mode select, and mode select to cars. From car selection it
	/// loads the scene whose build index is one less than this one.
	/// </summary>
	public void back() {
		if(!cashStore){
			if(!insufficientCash){
				if(levelselection){
					levelselection = false;
					envPanel.SetActive(true);
					trackSelection=true;
					trackcounter = 1;
					levelPanel.SetActive(false);
					next_trackbtn.SetActive(true);
					previous_trackbtn.SetActive(false);	
				}else if(trackSelection){
					trackSelection = false;
					envPanel.SetActive(false);
					OpenModeSelectftn();
					
				}else if(modeSelect){
					glowindicator.SetActive(true);
					carSelectionPanel.SetActive(true);
					carShop.SetActive(true);
					carSelection = true;
					// Returning to cars always shows car 1 again, whatever car was chosen before.
					MoveCar1();
					closeModePanelftn();
				}else {
					carSelection = !carSelection;
					Application.LoadLevel(Application.loadedLevel-1);
				}
			}else{
				//close the insuffiecient Cash panel
				CancelInsufficientPanel();
			}
		}else{
			closeCashStoreFtn();
		}

	}
	
	/// <summary>
	/// Same as MoveCar1 but without Reset on the mover. Start calls it for the first display.
	/// </summary>
	void moveCar1_Default() {
		car1specs.SetActive(true);
		pricetag.SetActive(false);
		carPrice.text = string.Empty;
		car2specs.SetActive(false);
		car3specs.SetActive(false);
		car4specs.SetActive(false);
		
		//Enabling the first car
		blueJeep.SetActive(true);
		redJeep.SetActive(false);
		greenJeep.SetActive(false);
		greyJeep.SetActive(false);		
		
		
		blueJeep.transform.parent.GetComponent<hoMove>().StartMove();
		if(GameObject.Find("SkidSmoke"))
		{
			GameObject.Find("SkidSmoke").SetActive(false);
		}
		buyBtn.SetActive(false);
		nextbtn.SetActive(true);
		carNum = 1;
		
		flares.timer = 10; 
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			blueJeep.transform.parent.audio.enabled=true;
			blueJeep.transform.parent.audio.Play();
		}
	}//end function moveCarDefault

	/// <summary>
	/// Hides the car screens and shows the mode panel. back() then routes from modeSelect.
	/// </summary>
	public void OpenModeSelectftn(){
		carSelection = false;
		carSelectionPanel.SetActive(false);
		carShop.SetActive(false);
		modeSelect = true;
		selectmodePanel.SetActive(true);
		glowindicator.SetActive(false);
	}
	public void closeModePanelftn(){
		modeSelect = false;
		selectmodePanel.SetActive(false);
	}
		 
	/// <summary>
	/// The name of the pressed button picks the mode. A name holding neither "career" nor
	/// "champion" leaves both keys unchanged, and the method still moves on to track selection.
	/// </summary>
	public void ModeSelectionfunx(){
		currentbtn = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
		if(currentbtn.Contains("career")){
			PlayerPrefs.SetString("careerMode","True");
			PlayerPrefs.SetString("championMode","False");
			PlayerPrefs.Save();
		}else if(currentbtn.Contains("champion")){
			PlayerPrefs.SetString("careerMode","False");
			PlayerPrefs.SetString("championMode","True");
			PlayerPrefs.Save();
		}
		gotoTrackSelection();
	}
	
		/// <summary>
		/// Plays the click at 0.3 volume on this object's AudioSource only when SoundOn is "True".
		/// </summary>
		public void ButtonClickfunx()
		{
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				audio.PlayOneShot(buttonClick,0.3f);
			}
			
		}
}
