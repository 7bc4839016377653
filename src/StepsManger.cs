/*
 * Steps through a bilingual tutorial whose English and Arabic step objects share one index
 * counter. Next and Previous move the counter and leave only the step at that index active in both
 * arrays. While enableTutorial is set, Update sets the skip, next, previous and finish buttons
 * from the counter every frame. Finish hides both parents and every step and resets the counter to
 * zero. The tutorial is started from outside by activating a parent and setting enableTutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class StepsManger : MonoBehaviour {
    /// <summary>
    /// Index of the current step. The last step is stepsInterfaceEN.Length - 1, and the English
    /// array's length alone governs button state.
    /// </summary>
    int count;
    public GameObject tutorialParentEN;
    public GameObject tutorialParentAR;
    public GameObject[] skipBtn;
    public GameObject[] nextBtn;
    public GameObject[] prevBtn;
    public GameObject[] finishBtn;
    public GameObject[] stepsInterfaceEN;
    public GameObject[] stepsInterfaceAR;
    public bool enableTutorial;
    void Start()
    {
    }
    void Update()
    {
        if (enableTutorial) {
            // Indices 0 and 1 of each button array are used, so each array needs at least two
            // entries.
            for (int i = 0; i < 2; i++) {
                if (count > 0 && count < stepsInterfaceEN.Length - 1) {
                    skipBtn [i].SetActive (true);
                    prevBtn [i].GetComponent<Button> ().interactable = true;
                    nextBtn [i].SetActive (true);
                    finishBtn [i].SetActive (false);
                } else if (count == 0) {
                    skipBtn [i].SetActive (true);
                    stepsInterfaceEN [0].SetActive (true);
                    stepsInterfaceAR [0].SetActive (true);
                    nextBtn [i].SetActive (true);
                    finishBtn [i].SetActive (false);
                    prevBtn [i].GetComponent<Button> ().interactable = false;
                }
                // With five English steps, a count of 4 or more hides skip and next and shows
                // finish. Counts 1 to 3 keep next shown and previous enabled.
                if (count >= stepsInterfaceEN.Length - 1) {
                    skipBtn [i].SetActive (false);
                    nextBtn [i].SetActive (false);
                    finishBtn [i].SetActive (true);
                }
                else
                {
                    nextBtn[i].GetComponent<Button>().interactable = true;
                }
            }

        }
        else
        {
            // With the tutorial disabled, both parents are hidden every frame, so a parent
            // activated without setting enableTutorial disappears on the next Update.
            tutorialParentEN.SetActive(false);
            tutorialParentAR.SetActive(false);
        }
    }
    public void Next()
    {
        count++;
        for (int i = 0; i < stepsInterfaceEN.Length; i++)
        {
            // Only the step that matches the new count stays active. Every other step, including
            // the one shown before, is switched off.
            if (i == count)
            {
                stepsInterfaceEN[i].SetActive(true);
            }
            else
            {
                stepsInterfaceEN[i].SetActive(false);
            }
        }
        for (int i = 0; i < stepsInterfaceAR.Length; i++)
        {
            if (i == count)
            {
                stepsInterfaceAR[i].SetActive(true);
            }
            else
            {
                stepsInterfaceAR[i].SetActive(false);
            }
        }
    }
    public void Previous()
    {
        count--;
        for (int i = 0; i < stepsInterfaceEN.Length; i++)
        {
            if (i == count)
            {
                stepsInterfaceEN[i].SetActive(true);
            }
            else
            {
                stepsInterfaceEN[i].SetActive(false);
            }
        }
        for (int i = 0; i < stepsInterfaceAR.Length; i++)
        {
            if (i == count)
            {
                stepsInterfaceAR[i].SetActive(true);
            }
            else
            {
                stepsInterfaceAR[i].SetActive(false);
            }
        }
    }

    public void Finish()
    {
        tutorialParentEN.SetActive(false);
        tutorialParentAR.SetActive(false);
        for (int i = 0; i < stepsInterfaceEN.Length; i++)
        {
            stepsInterfaceEN[i].SetActive(false);
        }
        for (int i = 0; i < stepsInterfaceAR.Length; i++)
        {
            stepsInterfaceAR[i].SetActive(false);
        }
        count = 0;
    }
}
