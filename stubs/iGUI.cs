// Stand-in for the iGUI asset's element types: nothing in the scripts calls a member of them.
namespace iGUI {
	public class iGUIRoot { }
	public class iGUIPanel { }
	public class iGUILabel { }
	public class iGUIButton { }
	public class iGUIDropDownList { }
}
