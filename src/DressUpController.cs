/*
 * Runs the dress-up screen, where the player steps through body parts with the back and next
 * buttons and picks one of the item boxes for each part. Start shows the selected dragon, clears
 * the saved choices and fills the boxes for the first part. Each pick applies the sprites to the
 * dragon, saves the content id in ManagerData and advances the timeline. Once the saved count
 * equals the number of Body values, it sets the play type to Show and loads Home after four
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DressUpController : MonoBehaviour {
	public Button btnBack;
	public Button btnNext;
	public GameObject[] items;
	/// <summary>
	/// Index into items that is also cast to Body, so items must follow the order of Body.
	/// </summary>
	private int itemChoose = 0;
	public Animator animListBank;
	
	public ListBank listBank;
	public ListBox[] listBox; // len luot hien items
	private ManagerDragon managerDragon;
	private ManagerData managerData;

	public Transform dragonGroup;
	public Image iLetShow;
	public Timeline timeLine;
	int numberBody;

	ManagerMusic managerMusic;
    AudioSource[] audios;

	/// <summary>
	/// Set by a pick and cleared by next, so the player must choose an item before moving on.
	/// </summary>
	bool canChooseNext;

	// Use this for initialization
	void Start () {
		managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();

		// Number of Body values; dress-up is complete when the saved count reaches this number.
		numberBody = System.Enum.GetValues (typeof(Body)).Length;
		managerData = ManagerData.Instance;
		int typeDragon = managerData.GetDragonSelected ();

		GameObject _dragon = dragonGroup.GetChild (typeDragon).gameObject;

		_dragon.SetActive (true);
		managerDragon = _dragon.GetComponent<ManagerDragon> ();

		Debug.Log ("typeDragon = " + typeDragon);
		managerData.ResetDressUp ();

		ChangeItem ((Body)itemChoose);
	}

	public void BackDown() {
		btnBack.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
		// At the first part only the alternate sound plays and nothing moves.
		if (itemChoose > 0) {
            if (managerMusic.GetSound())
            {
                audios[0].Play();
				audios [2].Play ();
            }
            animListBank.Play("Out");
			items [itemChoose].SetActive (false);
			itemChoose--;
			items [itemChoose].SetActive (true);
			ChangeItem ((Body)itemChoose);
		} else {
            if (managerMusic.GetSound())
            {
                audios[1].Play();
            }
        }
    }

	public void BackUp() {
		btnBack.GetComponent<Image>().color = new Color(1, 1, 1, 1);
	}

	public void NextDown() {
		if (canChooseNext) {
			canChooseNext = false;
			btnNext.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 0.7f);
            // canChooseNext is cleared even at the last part, so later next presses do nothing
            // until another pick.
            if (itemChoose < items.Length - 1)
            {
                if (managerMusic.GetSound())
                {
                    audios[0].Play();
					audios[2].Play();
                }
                animListBank.Play("Out");
				items[itemChoose].SetActive(false);
				itemChoose++;
				items[itemChoose].SetActive(true);
				ChangeItem((Body)itemChoose);
			}
            else
            {
                if (managerMusic.GetSound())
                {
                    audios[1].Play();
                }
            }
        }
	}

	public void NextUp() {
		btnNext.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
	}

	public void ChangeItem(Body body) {
		// Each box refreshes its sprites for the newly selected part.
		for (int i = 0; i < listBox.Length; i++) {
			listBox [i].ChangeSprite (body);
		}
	}

	public void ChooseItem1() {
		SetBody (0);
	}
	public void ChooseItem2() {
		SetBody(1);
	}
	public void ChooseItem3() {
		SetBody(2);
	}

	void SetBody(int indexListBox) {
		if (managerMusic.GetSound()) {
			audios [3].Play ();
		}

		canChooseNext = true;
		btnNext.GetComponent<Image>().color = new Color(1, 1, 1, 1);

		Sprite[] sprite = new Sprite[2];

		// Hair and Swing take two sprites per item, stored side by side: content id 3 uses sprites
		// 6 and 7.
		if ((Body)itemChoose == Body.Hair || (Body)itemChoose == Body.Swing)
		{
			sprite[0] = listBank.GetItemDragon((Body)itemChoose, listBox[indexListBox].getCurrentContentID() * 2);
			sprite[1] = listBank.GetItemDragon((Body)itemChoose, listBox[indexListBox].getCurrentContentID() * 2 + 1);
		}
		else sprite[0] = listBank.GetItemDragon((Body)itemChoose, listBox[indexListBox].getCurrentContentID());
		managerDragon.EnableItem ((Body)itemChoose);
		managerDragon.ChangeItem((Body)itemChoose, sprite);
		managerData.SetDressUp((Body)itemChoose, listBox[indexListBox].getCurrentContentID());

		int numberSetUp = managerData.GetNumberSetUpDressUp ();
		// The timeline receives the count of parts done and the total, so it can show progress.
		timeLine.MinusTime (numberSetUp, numberBody);
		// Example: if Body has 7 values, the pick that makes the count 7 shows iLetShow and queues
		// the Home scene.
		if (numberSetUp == numberBody) {
			iLetShow.gameObject.SetActive(true);
			StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 4f));
			managerData.SetTypePlay (TypePlay.Show);
		}
	}

	public void Back() {
		StartCoroutine (LoadSence.GetInstance ().LoadSynSence ("Home", 0.5f));
		MyAdvertisement.ShowFullNormal ();
	}
}
