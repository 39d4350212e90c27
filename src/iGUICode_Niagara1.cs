using UnityEngine;
using iGUI;

// Code Behind file for the iGUI layout.

public class iGUICode_Niagara1 :MonoBehaviour
{
	//Instance reference to iGUI objects
	[HideInInspector]
	public iGUI.iGUILabel label2;
	[HideInInspector]
	public iGUI.iGUIDropDownList dropDownList1;
	[HideInInspector]
	public iGUI.iGUIButton button1;
	[HideInInspector]
	public iGUI.iGUILabel label1;
	[HideInInspector]
	public iGUI.iGUIPanel panel1;
	[HideInInspector]
	public iGUI.iGUIRoot root1;

	/// <summary>
	/// Set only in Awake, so with several copies in the scene the last one to wake wins.
	/// </summary>
	private static iGUICode_Niagara1 instance; 

	//Initialization code here.
	void Awake()
	{
		//Store the initialized GUI Script
		instance = this;
		
	}

	//Call this function to get the instance of the GUI Code C# class
	public static iGUICode_Niagara1 getInstance()
	{
		// Returns null if called before any instance has run Awake.
		return instance;
	}
	
	
	//User written code below

	public void button1_Click(iGUI.iGUIButton caller)
	{
 
	}
	
	public void dropDownList1_Init(iGUI.iGUIDropDownList caller)
	{
	}

	public void dropDownList1_ValueChange(iGUI.iGUIDropDownList caller)
	{

	}
	
	public void label1_MouseOver(iGUI.iGUILabel caller)
	{
	}
}
