/*
 * Drives the main menu: the first-launch language choice, the info, exit and instruction panels,
 * an x-ray material swap, orbit toggling, animator flags for the menu and explode animations,
 * tutorial start and scene loading. The language is kept in PlayerPrefs under "isEnglish" as the
 * string "true" or "false", and most methods read it back to choose between English and Arabic
 * objects. Start uses the "LanguageSelect" preference to decide whether to show the language
 * panel. Once a language is picked through ChangeLanguage(string), the info panel opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour 
{
    bool isExploding;
    public Material originalMat, xrayMat;
    public GameObject[] xrayObjects;
    bool isXray;
    public GameObject iPanel;
    public GameObject exitPanelEN, exitPanelAR;
    public GameObject infoPanel;
    public GameObject infoPanelEN, infoPanelAR;
    public MouseOrbit orbit;
    public bool infoVisible;
    public GameObject eNObjects, aRObjects;
    bool isEnglish;
    bool isSelected;
    public GameObject languagePanel;
    public Image touchImg;
    /// <summary>
    /// Starts true, so the first ManageAnimator call sets "displayMenu" to false.
    /// </summary>
    bool isDisplaying=true;
    void Start()
    {
        Debug.Log("language str: "+ PlayerPrefs.GetString("LanguageSelect"));
        isEnglish = PlayerPrefs.GetString("isEnglish") == "true";

        // The flag is written "true" as soon as the panel is shown, so the panel appears only on a
        // launch where the flag is missing or reads "false".
        if (PlayerPrefs.GetString("LanguageSelect") == "false" || string.IsNullOrEmpty(PlayerPrefs.GetString("LanguageSelect")))
        {
            languagePanel.SetActive(true);
            PlayerPrefs.SetString("LanguageSelect", "true");
        }
        else if (PlayerPrefs.GetString("LanguageSelect") == "true")
        {
            languagePanel.SetActive(false);
            isSelected = true;
        }

        // Rotate flips orbit.enabled, so an orbit enabled in the scene starts disabled and a
        // disabled one starts enabled, with touchImg coloured to match.
        Rotate ();

        // On a first launch the info panel waits for ChangeLanguage(string), which opens it after
        // the language is chosen.
        if (isSelected){
            ShowInfo();
        }
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (PlayerPrefs.GetString("isEnglish") == "true")
            {
                exitPanelEN.SetActive(true);
                exitPanelAR.SetActive(false);
            }
            else
            {
                exitPanelEN.SetActive(false);
                exitPanelAR.SetActive(true);
            }
        }
    }
    public void ManageAnimator(Animator anim)
    {
        isDisplaying = !isDisplaying;
        anim.SetBool("displayMenu", isDisplaying);
    }
    public void xray(Image img)
    {
        if (!isXray)
        {
            // The same orange marks an active toggle here and in Rotate, and white marks it off.
            img.color = new Color32(247, 143, 30, 255);
            for (int i = 0; i < xrayObjects.Length; i++)
            {
                xrayObjects[i].GetComponent<MeshRenderer>().material = xrayMat;
                isXray = true;
            }
        }
        else
        {
            img.color = Color.white;
            for (int i = 0; i < xrayObjects.Length; i++)
            {
                xrayObjects[i].GetComponent<MeshRenderer>().material = originalMat;
                isXray = false;
            }
        }
        
    }
    
    public void Showpanel()
    {
        iPanel.SetActive(true);
        if (PlayerPrefs.GetString("isEnglish") == "true")
        {
            eNObjects.SetActive(true);
            aRObjects.SetActive(false);
        }
        else
        {
            eNObjects.SetActive(false);
            aRObjects.SetActive(true);
        }
    }
    
    public void ClosePanel()
    {
        iPanel.SetActive(false);
    }

  
    public void Rotate()
    {
        if (orbit != null) 
        {
            orbit.enabled = !orbit.enabled;
            if (orbit.enabled)
            {
                touchImg.color = new Color32(247, 143, 30, 255);
            }
            else
            {
                touchImg.color = Color.white;
            }
        }
  
    }

    public void ExitYes()
    {
        Application.Quit();
    }

    public void ExitNo()
    {
        exitPanelEN.SetActive(false);
        exitPanelAR.SetActive(false);
    }

    void ShowInfo()
    {
        infoVisible=true;
        if(PlayerPrefs.GetString("isEnglish")=="true")
        {
            infoPanelEN.SetActive(true);
            infoPanelAR.SetActive(false);
        }
        else
        {
            infoPanelEN.SetActive(false);
            infoPanelAR.SetActive(true);
        }
        infoPanel.SetActive(true);
    }
    public void InfoPanel()
    {
        // This is a toggle: calling it while the panel is open closes the panel and both language
        // variants.
        infoVisible = !infoVisible;
        if(infoVisible)
        {
            if (PlayerPrefs.GetString("isEnglish") == "true")
            {
                infoPanelEN.SetActive(true);
                infoPanelAR.SetActive(false);
            }
            else
            {
                infoPanelEN.SetActive(false);
                infoPanelAR.SetActive(true);
            }
        }
        else
        {
            infoPanelEN.SetActive(false);
            infoPanelAR.SetActive(false);
        }
        infoPanel.SetActive(infoVisible);
    }
    
    /// <summary>
    /// isEnglish starts from the stored language, so with none stored the first call selects English.
    /// </summary>
    public void ChangeLanguage()
    {
        isEnglish = !isEnglish;
        string str;
        if (isEnglish)
        {
            eNObjects.SetActive(true);
            aRObjects.SetActive(false);
            str = "true";
        }
        else
        {
            eNObjects.SetActive(false);
            aRObjects.SetActive(true);
            str = "false";
        }
        PlayerPrefs.SetString("isEnglish", str);
        // An open info panel is closed rather than redrawn in the new language, because InfoPanel
        // toggles infoVisible.
        if (infoVisible)
        {
            InfoPanel();
        }
    }
    public void ChangeLanguage(string language)
    {
        string str;
        // Any value other than "English" selects Arabic.
        if(language == "English")
        {
            eNObjects.SetActive(true);
            aRObjects.SetActive(false);
            str = "true";
            isEnglish = true;
        }
        else
        {
            eNObjects.SetActive(false);
            aRObjects.SetActive(true);
            str = "false";
            isEnglish = false;
        }
        PlayerPrefs.SetString("isEnglish", str);
        Debug.Log("language is English : " + PlayerPrefs.GetString("isEnglish"));
        languagePanel.SetActive(false);
        // When the info panel is closed, as on a first launch, this toggle opens it in the chosen
        // language.
        InfoPanel();
    }

    public void StartTutorial()
    {

        if (infoVisible)
        {
            InfoPanel();
        }

        if (PlayerPrefs.GetString("isEnglish") == "true")
        {
            // Needs a StepsManger on this same GameObject. Setting enableTutorial keeps its
            // buttons updating and stops its Update from hiding the parent again.
            GetComponent<StepsManger>().tutorialParentEN.SetActive(true);
        }
        else
        {
            GetComponent<StepsManger>().tutorialParentAR.SetActive(true);
        }
        GetComponent<StepsManger>().enableTutorial = true;
    }

    public void Explore(Animator anim)
    {
        isExploding = !isExploding;
        // Each call flips the flag, so the animator's "isExploding" alternates between true and
        // false, starting with true.
        anim.SetBool("isExploding", isExploding);
    }

    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
