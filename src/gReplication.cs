namespace BaseCode6
{
	/// <summary>
	/// Replication entry points. The local replication dialog (dlgReplication) is opened from the
	/// Data Utilities menu; other parts add their members to this class.
	/// </summary>
	internal static partial class gReplication
	{
		/// <summary>The zip password of backup and replication packages (mData's header holds it).</summary>
		internal static string _RepPkgPassword
		{
			get { return mData._RepPkgPassword; }
		}

		internal static void OpenReplicationDialog()
		{
			dlgReplication dlg = new dlgReplication();
			try
			{
				dlg.ShowReplicationSettings();
			}
			catch (System.Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
			finally
			{
				dlg.Dispose();
			}
		}
	}
}
