/*
 * Keeps a "count/max" progress label on a UI Text and plays its scale animation on each change.
 * When the count reaches the maximum, it shows the thanks panel and waits five seconds. It then
 * either brings back the mode chooser or returns to the Home scene and shows an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TxtNumber : MonoBehaviour {
    Text txtNumber;

    Animator animNumber;

    public Animator animChooseMode;

    public GameObject thanks;
    void Start() {
        txtNumber = this.gameObject.GetComponent<Text>();
        animNumber = txtNumber.GetComponent<Animator>();
    }

    /// <summary>
    /// The end sequence starts only when number equals numberMax exactly, so a count that jumps
    /// past the maximum never starts it.
    /// </summary>
    public void ChangeNumber(int number, int numberMax) {
        txtNumber.text = $"{number}/{numberMax}";
        animNumber.Play("Scale");
        if (number == numberMax) {
            StartCoroutine(OpenChooseItem());
        }
    }

    IEnumerator OpenChooseItem() {
        thanks.SetActive(true);
        thanks.GetComponent<Thanks>().AppearThanks();
        yield return new WaitForSeconds(5);
        // While fewer than 4 modes have been chosen, the "In" animation brings the chooser back.
        if (ShowController.numberModeChoose < 4) { //choi tiep
            animChooseMode.Play("In");
        }
        else { //quay lai home
            ManagerData.Instance.SetTypePlay(TypePlay.Home);
            StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 1.1f));
            MyAdvertisement.ShowFullNormal();
        }
    }
    public void Enable(int numberMax) {
        this.gameObject.SetActive(true);
        // Enable can run before Start on an inactive object, so the components are fetched here if
        // still unset.
        if (txtNumber == null) {
            txtNumber = this.gameObject.GetComponent<Text>();
            animNumber = txtNumber.GetComponent<Animator>();
        }

        txtNumber.text = $"0/{numberMax}";
    }
    public void DisableGameobject() {
        this.gameObject.SetActive(false);
    }
    public void Disable() {
        this.gameObject.SetActive(false);
    }
}
