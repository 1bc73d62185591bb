namespace BaseCode6
{
	sealed partial class gApp
	{
		/// <summary>The program's icon (the main form's), for the windows made in code.</summary>
		internal static System.Drawing.Icon AppIcon
		{
			get { return My.MyProject.Forms.fMain.Icon; }
		}
	}
}
