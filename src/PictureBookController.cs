/*
 * Builds the onigiri picture book: Start lays out 16 buttons whose state comes from saved flags
 * "OnigiriPic0"–"OnigiriPic15" and also requests an interstitial ad. OnClick shows the chosen
 * entry and marks a newly unlocked entry as seen. CloseFunc returns to the main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using NendUnityPlugin.AD;
using NendUnityPlugin.Common;

public class PictureBookController : MonoBehaviour 
{
	[SerializeField]
	private GameObject onigiriButton;
	[SerializeField]
	private GameObject blankButton;
	[SerializeField]
	private GameObject tenmusuButton;

	/// <summary>
	/// Buttons per row; two rows of 8 give the 16 entries numbered 0–15.
	/// </summary>
	private const int BUTTON_COUNT = 8; //1行に並べるボタン数

	public Image mainImg;
	public Sprite[] mainPic = new Sprite[2];
	public string[] onigiriName;
	public Text onigiriNameText;
	public string[] onigiriInfo;
	public Text onigiriInfoText;
	public Text onigiriNumberText;
	public Button closeBtn;
	AudioSource[] startSound;

	void Start()
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			NendAdInterstitial.Instance.Load("YOUR_NEND_ANDROID_API_KEY", "YOUR_NEND_ANDROID_SPOT_ID");
		} 
		else if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			NendAdInterstitial.Instance.Load("YOUR_NEND_IOS_API_KEY", "YOUR_NEND_IOS_SPOT_ID");
		}
		// Handler is attached after Load starts; it shows the ad once, then detaches itself, or is
		// detached when this screen is destroyed first.
		NendAdInterstitial.Instance.AdLoaded += loadAd;

		string key = "OnigiriPic";
		RectTransform content = GameObject.Find("Canvas/Scroll View/Viewport/Content").GetComponent<RectTransform>();
		Vector2 size = content.GetComponent<GridLayoutGroup>().spacing;    // Spaceの値を取得
		float itemWidth = onigiriButton.GetComponent<LayoutElement>().preferredWidth;
		float itemHeight = onigiriButton.GetComponent<LayoutElement>().preferredHeight;

		// The first row takes the even numbers and the second the odd ones, e.g. v = 3 gives 6 on
		// row 0 and 7 on row 1.
		for (int i = 0; i < 2; i++) {
			for (int v = 0; v < BUTTON_COUNT; v++) {
				//左と右で交互にボタンを作成する
				int no = 0;
				if (i == 0) {
					no = v * 2;
				} else {
					no = v * 2 + 1;
				}

				// Content width is (itemWidth + spacing.x) × 8, the same value on every pass.
				content.sizeDelta = new Vector2((itemWidth + size.x) * BUTTON_COUNT,0f);
				string str = key + no.ToString ();
				// Flag 0 gives a disabled blank button, 1 an unlocked entry with its "New" badge
				// showing, and above 1 an already-seen entry with the badge hidden.
				int flgValue = PlayerPrefs.GetInt (str, 0);

				GameObject child;
				// Entry 15 uses the tenmusu button and, in OnClick, the second main picture.
				if (flgValue > 0 && no != 15) {
					child = GameObject.Instantiate (onigiriButton);
					if (flgValue > 1) {
						Image img = child.transform.Find ("New").gameObject.GetComponent<Image> ();
						img.enabled = false;
					}
				} else if(flgValue > 0 && no == 15){
					child = GameObject.Instantiate (tenmusuButton);
					if (flgValue > 1) {
						Image img = child.transform.Find ("New").gameObject.GetComponent<Image> ();
						img.enabled = false;
					}
				} else{
					child = GameObject.Instantiate (blankButton);
					child.GetComponent<Button> ().interactable = false;
				}

				child.transform.SetParent (content, false);
				// no, flgValue and str are declared inside the loop, so each listener captures its
				// own values.
				child.transform.GetComponent<Button>().onClick.AddListener (delegate() {
					OnClick(no, flgValue, str);
				});
			}
		}

		closeBtn.onClick.AddListener (delegate() {
			CloseFunc();
		});

		// OnClick and CloseFunc use indices 1 and 2, so at least three AudioSources must be on
		// this object.
		startSound = this.gameObject.GetComponents<AudioSource> ();
	}
		
	public void OnClick(int no, int flgValue, string str){
		startSound [1].PlayOneShot(startSound[1].clip);
		if (no != 15) {
			mainImg.sprite = mainPic [0];
		} else {
			mainImg.sprite = mainPic [1];
		}
		onigiriNameText.text = onigiriName [no];
		onigiriInfoText.text = onigiriInfo [no];

		//配列番号と表示名との整合性を取るために＋１してる。
		int number = no + 1;
		onigiriNumberText.text = "No."+ number.ToString ();

		// Flag 1 becomes 2 on the first view, which hides the "New" badge the next time Start
		// runs.
		if (flgValue == 1) {
			flgValue = 2;
			PlayerPrefs.SetInt (str, 2);
			PlayerPrefs.Save();
		}
	}

	public void CloseFunc() {
		startSound [2].PlayOneShot(startSound[2].clip);
		SceneManager.LoadScene("GameMainScene");
	}

	/// <summary>
	/// Shows the ad once it is loaded and unsubscribes so it is shown only once.
	/// </summary>
	private void loadAd(object sender, NendAdInterstitialLoadEventArgs args) {
		NendAdInterstitial.Instance.Show ();
		NendAdInterstitial.Instance.AdLoaded -= loadAd;
	}

	/// <summary>
	/// Unsubscribes if the screen closes before the ad loads, so the handler does not outlive this
	/// object.
	/// </summary>
	void OnDestroy() {
		NendAdInterstitial.Instance.AdLoaded -= loadAd;
	}
}
