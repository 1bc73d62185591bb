namespace BaseCode6
{
    internal static partial class gReplication
    {
        /// <summary>
        /// The System Settings button "Open Server Replicator Dialog" (shown only when
        /// EnableRemoteReplication is on): the program's replication dialog is dlgReplication.
        /// </summary>
        internal static void OpenReplicatorDialog()
        {
            OpenReplicationDialog();
        }
    }
}
