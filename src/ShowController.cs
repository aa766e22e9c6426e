/*
 * Runs the show scene. Start activates the dragon chosen earlier and dresses it from the saved
 * dress-up ids. Each mode button (sing, fire, water and jump) sets its background, hides the
 * chooser, activates its mode object, sets up the counter text and greys itself out, so each mode
 * can be chosen only once. Next hides the current mode and brings the chooser back; DiableModePlay
 * hides the mode and resets the jump through the shared delegate.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowController : MonoBehaviour {
	public Image iBackground;
	public Sprite[] bgShow;

	public Animator animChooseMode;
    public GameObject[] groupDragon;
	ManagerDragon managerDragon;
	Animator animDragon;
	Transform tranDragon;

	public Image[] iItemChoose;
	/// <summary>
	/// Static, so the number and timeline scripts can read it; each visit counts from 0.
	/// </summary>
	public static int numberModeChoose = 0;
	/// <summary>
	/// One object per mode, indexed the same way as bgShow.
	/// </summary>
	public GameObject[] modePlay;
    public GameObject mirco;

    public ModePlay modePlayCurrent;

    public TxtNumber txtNumber;

    ManagerMusic managerMusic;
    AudioSource[] audios;

	ManagerData managerData;

    public Sprite[] ankletDragon;
    public Sprite[] jewelryDragon;
    public Sprite[] necklaceDragon;
    public Sprite[] shirtDragon;
    public Sprite[] skirtDragon;
    public Sprite[] hairDragon;
    public Sprite[] swingDragon;

    // Use this for initialization
    void Start () {
		managerData = ManagerData.Instance;
		numberModeChoose = 0;
		int typeDragon = managerData.GetDragonSelected ();

        // typeDragon indexes groupDragon, so the array order must match the saved dragon ids.
        groupDragon[typeDragon].SetActive(true);
		managerDragon = groupDragon [typeDragon].GetComponent<ManagerDragon> ();
		EnableBodyDragon ();

		tranDragon = groupDragon [typeDragon].transform;
		// The animator sits on the first child, as in DragonShow.
		animDragon = tranDragon.GetChild (0).GetComponent<Animator> ();

        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

	void EnableBodyDragon () {
		ChangeItem (Body.Anklet, managerData.GetDressUp (Body.Anklet));
		ChangeItem (Body.Hair, managerData.GetDressUp (Body.Hair));
		ChangeItem (Body.Jewelry, managerData.GetDressUp (Body.Jewelry));
		ChangeItem (Body.Necklace, managerData.GetDressUp (Body.Necklace));
		ChangeItem (Body.Shirt, managerData.GetDressUp (Body.Shirt));
		ChangeItem (Body.Skirt, managerData.GetDressUp (Body.Skirt));
		ChangeItem (Body.Swing, managerData.GetDressUp (Body.Swing));
	}

	/// <summary>
	/// itemChoose is the saved content id; hair and swing store two sprites per item, as in dress
	/// up.
	/// </summary>
	void ChangeItem(Body body, int itemChoose) {
        // A part not chosen in dress up reads -1 and stays hidden.
        if (itemChoose == -1)
        {
            return;
        }

        // Slot 1 stays null for parts that use a single sprite.
        Sprite[] sprite = new Sprite[2];

        switch (body)
        {
            case Body.Anklet:
                // Example: anklet id 3 gives ankletDragon[3]; the id must be within the array.
                sprite[0] = ankletDragon[itemChoose];
                break;
            case Body.Hair:
                // Example: hair id 2 uses sprites 4 and 5.
                sprite[0] = hairDragon[itemChoose * 2];
                sprite[1] = hairDragon[itemChoose * 2 + 1];
                break;
            case Body.Jewelry:
                sprite[0] = jewelryDragon[itemChoose];
                break;
            case Body.Necklace:
                sprite[0] = necklaceDragon[itemChoose];
                break;
            case Body.Shirt:
                sprite[0] = shirtDragon[itemChoose];
                break;
            case Body.Skirt:
                sprite[0] = skirtDragon[itemChoose];
                break;
            case Body.Swing:
                sprite[0] = swingDragon[itemChoose * 2];
                sprite[1] = swingDragon[itemChoose * 2 + 1];
                break;
        }
		managerDragon.EnableItem (body);
		managerDragon.ChangeItem (body, sprite);
	}

    public void Sing()
    {
        if (managerMusic.GetSound())
        {
            audios[0].Play();
        }

        modePlayCurrent = ModePlay.Sing;

        // bgShow is ordered sing, fire, water, jump, matching the indices 0 to 3 used by the four
        // mode methods.
        iBackground.sprite = bgShow[0];
        mirco.SetActive(true);
        animChooseMode.Play("Out");
        modePlay[0].SetActive(true);
        txtNumber.DisableGameobject();

        // Greying the button and turning off its raycasts makes it unclickable for the rest of the
        // scene.
        iItemChoose[0].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        iItemChoose[0].raycastTarget = false;

        numberModeChoose++;

    }

    public void Fire()
    {
        if (managerMusic.GetSound())
        {
            audios[0].Play();
        }
        modePlayCurrent = ModePlay.Fire;

        iBackground.sprite = bgShow[1];
        mirco.SetActive(false);
        animChooseMode.Play("Out");
        modePlay[1].SetActive(true);
        // Fire mode counts burnt items, so the counter is set to the fire target.
        txtNumber.Enable(ConstantShow.NUMBER_ITEM_FIRE);

        iItemChoose[1].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        iItemChoose[1].raycastTarget = false;

        numberModeChoose++;

    }

    public void Water()
    {
        if (managerMusic.GetSound())
        {
            audios[0].Play();
        }
        modePlayCurrent = ModePlay.Water;
        iBackground.sprite = bgShow[2];
        mirco.SetActive(false);
        animChooseMode.Play("Out");
        modePlay[2].SetActive(true);
        txtNumber.DisableGameobject();

        iItemChoose[2].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        iItemChoose[2].raycastTarget = false;

        numberModeChoose++;

    }

    public void Jump()
    {
        if (managerMusic.GetSound())
        {
            audios[0].Play();
        }

        modePlayCurrent = ModePlay.Jump;

        iBackground.sprite = bgShow[3];
        mirco.SetActive(false);
        animChooseMode.Play("Out");
        animDragon.SetTrigger("dibo");
        modePlay[3].SetActive(true);

        iItemChoose[3].color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        iItemChoose[3].raycastTarget = false;

        txtNumber.Enable(ConstantShow.NUMBER_JUMP);
		// PrepareJump sets the dragon running left until it reaches a bound, which enables the
		// first jump.
		tranDragon.GetComponent<DragonShow> ().PrepareJump ();

        numberModeChoose++;

    }

    public void DiableModePlay()
    {
        // Relies on (int)modePlayCurrent being the modePlay index that its mode method activated.
        modePlay[(int)modePlayCurrent].SetActive(false);
        // stopJump puts the dragon back at its start with gravity off and velocity at zero.
        ManagerDelegate.stopJump();
    }

    public void Next()
    {
        if (managerMusic.GetSound())
        {
            audios[0].Play();
        }
        // Unlike DiableModePlay, this does not invoke stopJump; it only resets the dragon's
        // animation.
        modePlay[(int)modePlayCurrent].SetActive(false);
        animChooseMode.Play("In");
		animDragon.SetTrigger ("dungim");
    }

    public void Back() {
		// Starts loading Home after 0.5 seconds and calls the ad helper.
		StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 0.5f));
		MyAdvertisement.ShowFullNormal ();
	}
}
