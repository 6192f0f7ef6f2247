/*
 * Opens or closes all buttons in buttonMenus together through each one's buttonMenu_Control, using
 * isMenuOpen so that a repeated open or close request is ignored.
 */
using UnityEngine;

public class panelMenu_Control : MonoBehaviour
{
    public GameObject[] buttonMenus;
        
    [HideInInspector]
    public bool isMenuOpen;
	
	void Start()
	{
        this.isMenuOpen = false;
        MenuClose(); 
	}
	
    public void MenuOpen()
    {
        if (this.isMenuOpen) return;
        this.isMenuOpen = true;
        for (int i = 0; i < this.buttonMenus.Length; i++)
            this.buttonMenus[i].GetComponent<buttonMenu_Control>().MenuOpen();
    }
    
    public void MenuClose()
    {
        if (!this.isMenuOpen) return;
        this.isMenuOpen = false;
        for (int i = 0; i < this.buttonMenus.Length; i++)
            this.buttonMenus[i].GetComponent<buttonMenu_Control>().MenuClose();
    }
}
